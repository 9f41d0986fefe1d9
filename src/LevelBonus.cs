using UnityEngine;
using System.Collections;
using System.Diagnostics;

public class LevelBonus : MonoBehaviour
{
	public enum Type
	{
		Default,
		CoinWall,
		CoinShower,
		GiantCoin,
		SilverBurst,
		RegenLimit,
		GiftCoin
	};

	private const string SILVER_BURST_COIN_RESOURCE = "SilverBurstCoin";
	private const float COIN_SHOWER_DURATION_SEC = 5.0f;

	[SerializeField] private Type m_bonus_type;
    [SerializeField] private string m_sprite_name;

	private int m_total_bonuses_rewarded = 0;

	public Type BonusType { get { return this.m_bonus_type; } }

	private Progression m_progression;
	private Spawner m_spawner;
	private Machine m_machine;

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		switch (this.m_bonus_type)
		{
			case Type.GiftCoin:
				if (this.m_spawner == null) { UnityEngine.Debug.LogError("Error: No spawner script was set in inspector!"); }
				break;
		} // switch

		return;
	} // validity_checks()

	public void init(Progression progression, Spawner spawner, Machine machine)
	{
		this.m_progression = progression;
		this.m_spawner = spawner;
		this.m_machine = machine;

		return;
	} // init()

	// Rewards bonuses to make up for times that the player might have skipped from
	// level A to level B
	// E.g. when regen limit was inserted into level 4, players that had skipped from 3 to 5 or above
	// Would have skipped the level 4 bonus, this is used to reward skipped bonuses.
	public void set_total_bonuses_rewarded(int total_rewards)
	{
		this.m_total_bonuses_rewarded = total_rewards;
		return;
	} // set_total_bonuses_rewarded()

	public void give_bonus()
	{
		switch (this.m_bonus_type)
		{
		case Type.CoinWall:
			this.do_coin_wall_bonus();
			break;
		case Type.CoinShower:
			this.do_coin_shower_bonus();
			break;
		case Type.GiantCoin:
			this.do_giant_coin_bonus();
			break;
		case Type.SilverBurst:
			this.do_silver_burst_bonus();
			break;
		case Type.RegenLimit:
			this.do_regen_limit_bonus();
			break;
		case Type.GiftCoin:
			this.do_gift_coin_bonus();
			break;
		default:
            UnityEngine.Debug.LogError("Error: No bonus type specified to award!");
            break;
		} // switch
		
		return;
	} // give_bonus()

	private void do_coin_wall_bonus()
	{
		CoinWall.add_extra_walls_by_level_up(this.m_total_bonuses_rewarded);
		CoinWall.destroy_walls_over_limit_dueto_level_down();
		this.m_machine.raise_walls();
		return;
	} // do_coin_wall_bonus()

	private void do_coin_shower_bonus()
	{
		if (m_machine != null)
		{
			m_machine.gameObject.GetComponent<AutoCoinDropper>().update_delay();
			this.StartCoroutine(this.coin_shower());
		} // if

		return;
	} // do_coin_shower_bonus()

	// The machine's auto coin dropper drops coins for the coin shower's time.
	private IEnumerator coin_shower()
	{
		this.m_machine.IsAutodropOn = true;
		yield return new WaitForSeconds(COIN_SHOWER_DURATION_SEC);
		this.m_machine.IsAutodropOn = false;
	} // coin_shower()

	// A giant coin drops onto the board, where the bonus coins come in.
	private void do_giant_coin_bonus()
	{
		string giant_coin_name = ConfigData.ms_instance.m_gift_card_bonus.coin_type_initial + GiantCoiner.get_static_tag();

		GameObject giant_coin_object_clone = GiantCoin.StaticInstantiate(giant_coin_name.GetHashCode(), this.bonus_coin_position(), Quaternion.identity, true, true);
		Coin script_giant_coin = giant_coin_object_clone.GetComponent<Coin>();

		script_giant_coin.init(false);

		this.m_machine.addCoinToDispenserQueue(script_giant_coin.transform);
		return;
	} // do_giant_coin_bonus()

	// A silver burst coin drops onto the board, where the bonus coins come in; collected, it bursts and gives its XP.
	private void do_silver_burst_bonus()
	{
		GameObject silver_burst_coin_object = Instantiate(Resources.Load(SILVER_BURST_COIN_RESOURCE) as GameObject, this.bonus_coin_position(), Quaternion.identity) as GameObject;
		Coin script_silver_burst_coin = silver_burst_coin_object.GetComponent<Coin>();

		script_silver_burst_coin.init(false);

		this.m_machine.addCoinToDispenserQueue(script_silver_burst_coin.transform);
		return;
	} // do_silver_burst_bonus()

	// Where the bonus coins come in: the gift card bonus's spawn position.
	private Vector3 bonus_coin_position()
	{
		return new Vector3(ConfigData.ms_instance.m_gift_card_bonus.spawn_position.x,
						   ConfigData.ms_instance.m_gift_card_bonus.spawn_position.y,
						   ConfigData.ms_instance.m_gift_card_bonus.spawn_position.z);
	} // bonus_coin_position()

	private void do_regen_limit_bonus()
	{
		NGUIBlockingCollider.Instance.enabled = false;
		// The regen manager hears of the bonus and raises the regen limit; the +1 regen popup shows it
		this.m_progression.enqueue_regen_limit_popup();
		return;
	} // do_regen_limit_bonus()

	private void do_gift_coin_bonus()
	{
		if (this.m_spawner == null)
		{
			return;
		} // if
		
		Vector3 gift_card_position = new Vector3(ConfigData.ms_instance.m_gift_card_bonus.spawn_position.x,
												 ConfigData.ms_instance.m_gift_card_bonus.spawn_position.y,
												 ConfigData.ms_instance.m_gift_card_bonus.spawn_position.z);

		string giant_coin_name = ConfigData.ms_instance.m_gift_card_bonus.coin_type_initial + GiantCoiner.get_static_tag();

		GameObject giant_coin_object_clone = GiantCoin.StaticInstantiate(giant_coin_name.GetHashCode(), gift_card_position, Quaternion.identity, true, true);
		Coin script_giant_coin = giant_coin_object_clone.GetComponent<Coin>();

		GiantCoiner.gift_card_coin_id = script_giant_coin.ID;

		script_giant_coin.init(false);

		this.m_machine.addCoinToDispenserQueue(script_giant_coin.transform);
		return;
	} // do_gift_coin_bonus()
} // public class LevelBonus : MonoBehaviour
