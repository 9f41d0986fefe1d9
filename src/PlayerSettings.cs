/*
 * The player's saved settings: prize counts and tiers of the collections, collection bonus
 * levels, coin trails, the dozer dollar balance and unlock, and a few flags. Each value is a
 * PlayerSettingVariable that reads itself from PlayerPrefs when made and writes itself back on
 * do_save(); PlayerDataManager holds the one PlayerSettings and saves all of them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One saved value of the player settings, kept in PlayerPrefs under its key.
/// </summary>
public class PlayerSettingVariable<T>
{
	/// <summary>
	/// Key under which the value lives in PlayerPrefs. It is fixed at construction, so if the key
	/// string changes, a value saved under the old key is no longer found and the default is used
	/// instead.
	/// </summary>
	private readonly string m_save_key;
	/// <summary>
	/// The value in memory. It can differ from PlayerPrefs until do_save() writes it.
	/// </summary>
	private T m_value;

	public PlayerSettingVariable(string save_key, T default_value)
	{
		this.m_save_key = save_key;
		// The stored value is read at construction, so a PlayerSettings made anew (as
		// PlayerDataManager.load() does) picks up whatever was last written.
		this.m_value = PlayerSettingVariable<T>.load(save_key, default_value);

		return;
	} // PlayerSettingVariable()

	public T value
	{
		get { return this.m_value; }
		// Setting changes only the in-memory copy. Nothing reaches PlayerPrefs until do_save(),
		// and nothing reaches disk until PlayerPrefs.Save().
		set { this.m_value = value; }
	}

	//==========================================================================

	public void do_save()
	{
		// Boxing lets the generic value be tested against the three types PlayerPrefs stores
		// natively. Any other type is saved as its ToString() text.
		object boxed_value = this.m_value;

		if (boxed_value is int)
		{
			PlayerPrefs.SetInt(this.m_save_key, (int)boxed_value);
		} // if
		else if (boxed_value is bool)
		{
			// PlayerPrefs has no bool type, so true is stored as 1 and false as 0. load() reads
			// any nonzero integer back as true.
			PlayerPrefs.SetInt(this.m_save_key, ((bool)boxed_value) ? 1 : 0);
		} // else if
		else if (boxed_value is float)
		{
			PlayerPrefs.SetFloat(this.m_save_key, (float)boxed_value);
		} // else if
		else
		{
			// A null value is stored as an empty string, so a string variable saved as null reads
			// back as "".
			PlayerPrefs.SetString(this.m_save_key, (boxed_value != null) ? boxed_value.ToString() : string.Empty);
		} // else

		return;
	} // do_save()

	//==========================================================================

	private static T load(string save_key, T default_value)
	{
		// While no key is saved, the default is returned and nothing is written. The key first
		// appears after the first do_save().
		if (PlayerPrefs.HasKey(save_key) == false)
		{
			return default_value;
		} // if

		object loaded_value;

		if (typeof(T) == typeof(int))
		{
			loaded_value = PlayerPrefs.GetInt(save_key);
		} // if
		else if (typeof(T) == typeof(bool))
		{
			loaded_value = (PlayerPrefs.GetInt(save_key) != 0);
		} // else if
		else if (typeof(T) == typeof(float))
		{
			loaded_value = PlayerPrefs.GetFloat(save_key);
		} // else if
		else
		{
			// Other types are rebuilt from their saved text. For a string T this is the text
			// itself. Text that Convert.ChangeType cannot turn into T throws, and the constructor
			// throws with it.
			loaded_value = Convert.ChangeType(PlayerPrefs.GetString(save_key), typeof(T));
		} // else

		// The unboxing cast matches because each branch above produced a value of exactly type T.
		return (T)loaded_value;
	} // load()
} // PlayerSettingVariable

/// <summary>
/// Saved settings of the player.
/// </summary>
public class PlayerSettings
{
	private const string SAVE_KEY_PREFIX = "PlayerSettings.";
	private const string LAST_SLOT_PLAYED_SAVE_KEY = SAVE_KEY_PREFIX + "last_slot_played";

	// Prize tiers of the collections
	public readonly PlayerSettingVariable<int> bear_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "bear_tier", 0);
	public readonly PlayerSettingVariable<int> dice_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "dice_tier", 0);
	public readonly PlayerSettingVariable<int> gem_tier			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "gem_tier", 0);
	public readonly PlayerSettingVariable<int> heart_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "heart_tier", 0);
	public readonly PlayerSettingVariable<int> whistle_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "whistle_tier", 0);
	public readonly PlayerSettingVariable<int> yoyo_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "yoyo_tier", 0);
	public readonly PlayerSettingVariable<int> umbrella_tier	= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "umbrella_tier", 0);
	public readonly PlayerSettingVariable<int> sunglasses_tier	= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "sunglasses_tier", 0);
	public readonly PlayerSettingVariable<int> fish_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "fish_tier", 0);
	public readonly PlayerSettingVariable<int> dog_tier			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "dog_tier", 0);
	public readonly PlayerSettingVariable<int> car_tier			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "car_tier", 0);
	public readonly PlayerSettingVariable<int> watch_tier		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "watch_tier", 0);

	// Bonus levels of the fake outlines and coin trails
	public readonly PlayerSettingVariable<int> fake_bear		= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "fake_bear", 0);
	public readonly PlayerSettingVariable<int> fake_car			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "fake_car", 0);
	public readonly PlayerSettingVariable<int> trail_8			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "trail_8", 0);
	public readonly PlayerSettingVariable<int> trail_16			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "trail_16", 0);
	public readonly PlayerSettingVariable<int> trail_32			= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "trail_32", 0);

	// Other values
	public readonly PlayerSettingVariable<int> prizes_tapped					= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "prizes_tapped", 0);
	public readonly PlayerSettingVariable<int> last_version_played				= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "last_version_played", 0);
	public readonly PlayerSettingVariable<bool> collections_manager_accessible	= new PlayerSettingVariable<bool>(SAVE_KEY_PREFIX + "collections_manager_accessible", false);
	/// <summary>
	/// With nothing saved yet, the player starts with DozerDollarManager.STARTING_DOZER_DOLLARS,
	/// while every other integer here starts at 0.
	/// </summary>
	public readonly PlayerSettingVariable<int> shared_dozer_dollars				= new PlayerSettingVariable<int>(SAVE_KEY_PREFIX + "shared_dozer_dollars", DozerDollarManager.STARTING_DOZER_DOLLARS);
	/// <summary>
	/// Private; it is reached only through dozer_dollars_unlocked below and written in save() with
	/// the rest.
	/// </summary>
	private readonly PlayerSettingVariable<bool> m_dozer_dollars_unlocked		= new PlayerSettingVariable<bool>(SAVE_KEY_PREFIX + "dozer_dollars_unlocked", false);

	/// <summary>
	/// Kept as a plain string rather than a PlayerSettingVariable. It is read here with an empty
	/// default and written back by save() under LAST_SLOT_PLAYED_SAVE_KEY.
	/// </summary>
	public string last_slot_played = PlayerPrefs.GetString(LAST_SLOT_PLAYED_SAVE_KEY, string.Empty);

	// Variables asked for by key, made on first use
	private readonly Dictionary<string, object> m_variables_by_key = new Dictionary<string, object>();

	public bool dozer_dollars_unlocked
	{
		get { return this.m_dozer_dollars_unlocked.value; }
		set { this.m_dozer_dollars_unlocked.value = value; }
	}

	//==========================================================================

	public PlayerSettingVariable<T> get_variable<T>(string save_key)
	{
		object variable;

		// The cache makes repeated requests for one key share a single instance, so a value set
		// through it is seen by the next caller. Without the cache, each call would reread
		// PlayerPrefs and lose unsaved changes.
		if (this.m_variables_by_key.TryGetValue(save_key, out variable) == false)
		{
			// A new variable starts at default(T): 0, false or null. save() does not write these
			// variables; only their own do_save() does.
			variable = new PlayerSettingVariable<T>(save_key, default(T));
			this.m_variables_by_key[save_key] = variable;
		} // if

		// Asking for the same key with a different T makes this cast throw InvalidCastException.
		return (PlayerSettingVariable<T>)variable;
	} // get_variable()

	//==========================================================================

	public void save()
	{
		// The twenty integer variables written on save. An integer field left out of this list is
		// read at start but never written back.
		PlayerSettingVariable<int>[] int_variables =
		{
			bear_tier, dice_tier, gem_tier, heart_tier, whistle_tier, yoyo_tier,
			umbrella_tier, sunglasses_tier, fish_tier, dog_tier, car_tier, watch_tier,
			fake_bear, fake_car, trail_8, trail_16, trail_32,
			prizes_tapped, last_version_played, shared_dozer_dollars
		};

		foreach (PlayerSettingVariable<int> variable in int_variables)
		{
			variable.do_save();
		} // foreach

		this.collections_manager_accessible.do_save();
		this.m_dozer_dollars_unlocked.do_save();
		// These calls only set PlayerPrefs in memory. PlayerDataManager.save() follows with
		// PlayerPrefs.Save() to write them to disk.
		PlayerPrefs.SetString(LAST_SLOT_PLAYED_SAVE_KEY, this.last_slot_played);

		return;
	} // save()
} // PlayerSettings
