/*
 * Collects the level bonuses and hands them out in a fixed rotation, one per level up. init fills
 * a single list with the A bonuses and, unless the PlayerPrefs flag marks the legacy regen system,
 * the B bonuses after them, then passes progression, spawner and machine to each bonus. A counter,
 * taken modulo the list length, picks the next bonus. update_level_bonus sets that counter from
 * the player's level. The end of each level up calls levelup_decrease_level_refresh_rate, which
 * gives the bonus and raises on_level_bonus_rewarded_event with its type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Diagnostics;

public partial class LevelBonusManager : MonoBehaviour
{
	/// <summary>
	/// A stored value of 0 selects the legacy system. When the key is absent, the read returns the
	/// current-system value of 1, so a player with no stored value gets both bonus arrays.
	/// </summary>
	private const string LEGACY_REGEN_LIMIT_SYSTEM_PLAYER_PREF_KEY = "ABTest::MaxRegen";
	private const int LEGACY_REGEN_LIMIT_SYSTEM_PLAYER_PREF_VALUE = 0;
	private const int CURRENT_REGEN_SYSTEM_PLAYER_PREF_VALUE = 1;

	private LevelBonus[] m_level_bonuses_ordered;
	private List<LevelBonus> m_all_level_bonuses;

	[SerializeField] private LevelBonus[] LEVEL_BONUSES_A;
	[SerializeField] private LevelBonus[] LEVEL_BONUSES_B;

	/// <summary>
	/// This index runs through the bonus list modulo its length. With 4 bonuses, a counter of 6
	/// gives index 2, and the next give uses index 3.
	/// </summary>
	private int m_level_bonus_counter = 0;

	private bool m_initialized_level_bonus_manager = false;

	/// <summary>
	/// Null until the first read. After that the PlayerPrefs result is cached for the process and
	/// shared by every manager instance, so later changes to the pref have no effect until restart.
	/// </summary>
	private static bool? s_legacy_regen_limit_system_enabled = null;

	private static System.Action<LevelBonus.Type> s_on_level_bonus_rewarded_event = null;

	/// <summary>
	/// Subscribing and unsubscribing lock on the type object, so changes from several threads to
	/// the shared static delegate don't interleave.
	/// </summary>
	public static event System.Action<LevelBonus.Type> on_level_bonus_rewarded_event
	{
		add
		{
			lock (typeof(LevelBonusManager))
			{
				LevelBonusManager.s_on_level_bonus_rewarded_event += value;
			}
		}
		remove
		{
			lock (typeof(LevelBonusManager))
			{
				LevelBonusManager.s_on_level_bonus_rewarded_event -= value;
			}
		}
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		if (LEVEL_BONUSES_A == null) { UnityEngine.Debug.LogError("Error: No Level Bonuses assinged in inspector"); }
		if (LEVEL_BONUSES_B == null) { UnityEngine.Debug.LogError("Error: No Level Bonuses assinged in inspector"); }
		return;
	} // validity_checks()

	public void init(Progression progression, Spawner spawner, Machine machine)
	{
		this.validity_checks();

		// The list is created only on the first init. Each init call then appends to it.
		if (this.m_all_level_bonuses == null)
		{
			this.m_all_level_bonuses = new List<LevelBonus>();
		} // if

		this.m_all_level_bonuses.AddRange(this.LEVEL_BONUSES_A);

		// On the current system the B bonuses follow the A bonuses, so the rotation covers every A
		// bonus before any B bonus.
		if (LevelBonusManager.is_legacy_regen_limit_system_enabled() == false)
		{
			this.m_all_level_bonuses.AddRange(this.LEVEL_BONUSES_B);
		} // if

		foreach (LevelBonus level_bonus in m_all_level_bonuses)
		{
			level_bonus.init(progression, spawner, machine);
		} // foreach

		// The end of each level up gives the next level bonus
		LevelLevelUpDialogBase.on_level_up_end_event += () => this.levelup_decrease_level_refresh_rate(true);

		return;
	} // init()

	public void update_level_bonus(int current_level, bool is_initializing = false)
	{
		this.update_all_total_bonus_rewarded(current_level);
		// Setting the counter to the level restarts the rotation for that level. At level 5 with 4
		// bonuses, the next give uses index 1.
		this.m_level_bonus_counter = current_level; // the bonuses of the levels reached are given

		return;
	} // update_level_bonus()

	public void give_level_bonus()
	{
		// With an empty list the modulo throws. levelup_decrease_level_refresh_rate checks for an
		// empty list before it gets here.
		this.m_all_level_bonuses[this.m_level_bonus_counter % this.m_all_level_bonuses.Count].give_bonus();
		++this.m_level_bonus_counter;
		return;
	} // give_level_bonus()

	// Gives the next level bonus on a level up, the bonuses in turn; false when there are none.
	public bool levelup_decrease_level_refresh_rate(bool is_level_up)
	{
		// When the call is not a level up, or there are no bonuses, nothing is given, the counter
		// stays the same, and the result is false.
		if (is_level_up == false || this.m_all_level_bonuses.Count == 0)
		{
			return false;
		} // if

		// The type is read before give_level_bonus because that call advances the counter. Reading
		// it afterwards would report the next bonus instead of the one just given.
		LevelBonus.Type bonus_type = this.m_all_level_bonuses[this.m_level_bonus_counter % this.m_all_level_bonuses.Count].BonusType;

		this.give_level_bonus();

		// The event fires only when it has subscribers, and only after the bonus has been given.
		if (LevelBonusManager.s_on_level_bonus_rewarded_event != null)
		{
			LevelBonusManager.s_on_level_bonus_rewarded_event(bonus_type);
		} // if

		return true;
	} // levelup_decrease_level_refresh_rate()

	private static bool is_legacy_regen_limit_system_enabled()
	{
		if (LevelBonusManager.s_legacy_regen_limit_system_enabled.HasValue == false)
		{
			// Any stored value other than 0 counts as the current system.
			LevelBonusManager.s_legacy_regen_limit_system_enabled =
				(PlayerPrefs.GetInt(LEGACY_REGEN_LIMIT_SYSTEM_PLAYER_PREF_KEY, CURRENT_REGEN_SYSTEM_PLAYER_PREF_VALUE) == LEGACY_REGEN_LIMIT_SYSTEM_PLAYER_PREF_VALUE);
		} // if

		return LevelBonusManager.s_legacy_regen_limit_system_enabled.Value;
	} // is_legacy_regen_limit_system_enabled()

	/// <summary>
	/// Every bonus gets the player's current level as its count of bonuses rewarded. The coin wall
	/// bonus uses that count to add the extra walls that level ups should have given.
	/// </summary>
	private void update_all_total_bonus_rewarded(int current_level)
	{
		foreach (LevelBonus level_bonus in this.m_all_level_bonuses)
		{
			level_bonus.set_total_bonuses_rewarded(current_level);
		} // foreach
		return ;
	} // update_all_total_bonus_rewarded()
} // public class LevelBonusManager : MonoBehaviour
