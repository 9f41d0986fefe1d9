/*
 * The game's one save helper over UnityEngine.PlayerPrefs. Values are either saved under one plain
 * key (get_/set_ methods) or under a key built from a save key, an object name and an identifier
 * (save_/load_ methods), so that many objects can save the same field side by side.
 */
using UnityEngine;

public static class SaveLoad
{
	private const string KEY_SEPARATOR = ".";

	//==========================================================================================
	// Plain keys
	//==========================================================================================

	public static bool has_key(string key)
	{
		return PlayerPrefs.HasKey(key);
	} // has_key()

	//==========================================================================================

	public static void delete_key(string key)
	{
		PlayerPrefs.DeleteKey(key);

		return;
	} // delete_key()

	//==========================================================================================

	public static int get_int(string key, int default_value = 0)
	{
		return PlayerPrefs.GetInt(key, default_value);
	} // get_int()

	//==========================================================================================

	public static void set_int(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);

		return;
	} // set_int()

	//==========================================================================================

	public static float get_float(string key, float default_value = 0.0f)
	{
		return PlayerPrefs.GetFloat(key, default_value);
	} // get_float()

	//==========================================================================================

	public static void set_float(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);

		return;
	} // set_float()

	//==========================================================================================

	public static bool get_bool(string key, bool default_value = false)
	{
		return PlayerPrefs.GetInt(key, default_value ? 1 : 0) != 0;
	} // get_bool()

	//==========================================================================================

	public static void set_bool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);

		return;
	} // set_bool()

	//==========================================================================================

	public static string get_string(string key, string default_value = "")
	{
		return PlayerPrefs.GetString(key, default_value);
	} // get_string()

	//==========================================================================================

	public static void set_string(string key, string value)
	{
		PlayerPrefs.SetString(key, value);

		return;
	} // set_string()

	//==========================================================================================

	public static void flush()
	{
		PlayerPrefs.Save();

		return;
	} // flush()

	//==========================================================================================
	// Keys built from save key, object name and identifier
	//==========================================================================================

	public static string make_key(string save_key, string name, string identifier)
	{
		return save_key + KEY_SEPARATOR + name + KEY_SEPARATOR + identifier;
	} // make_key()

	//==========================================================================================

	public static void save_bool(bool value, string save_key, string name, string identifier)
	{
		set_bool(make_key(save_key, name, identifier), value);

		return;
	} // save_bool()

	//==========================================================================================

	public static bool load_bool(string save_key, string name, string identifier, bool default_value)
	{
		return get_bool(make_key(save_key, name, identifier), default_value);
	} // load_bool()

	//==========================================================================================

	public static void save_int(int value, string save_key, string name, string identifier)
	{
		set_int(make_key(save_key, name, identifier), value);

		return;
	} // save_int()

	//==========================================================================================

	public static int load_int(string save_key, string name, string identifier, int default_value)
	{
		return get_int(make_key(save_key, name, identifier), default_value);
	} // load_int()

	//==========================================================================================

	public static void save_string(string value, string save_key, string name, string identifier)
	{
		set_string(make_key(save_key, name, identifier), value);

		return;
	} // save_string()

	//==========================================================================================

	public static string load_string(string save_key, string name, string identifier)
	{
		return get_string(make_key(save_key, name, identifier), "");
	} // load_string()

	//==========================================================================================

	/// <summary>
	/// Like load_string, but when nothing is saved under the full key it falls back to the value saved
	/// under the identifier alone.
	/// </summary>
	public static string load_string_via_identifier(string save_key, string name, string identifier)
	{
		string key = make_key(save_key, name, identifier);

		if (has_key(key))
		{
			return get_string(key, "");
		} // if

		return get_string(identifier, "");
	} // load_string_via_identifier()

	//==========================================================================================

	/// <summary>
	/// The name of a resource prefab is saved under the key; it is instantiated again and its Saveable
	/// component is returned (null when nothing was saved or the prefab has no Saveable).
	/// </summary>
	public static Saveable get_instance(string save_key, string name, string identifier)
	{
		string prefab_name = load_string(save_key, name, identifier);

		if (string.IsNullOrEmpty(prefab_name))
		{
			return null;
		} // if

		GameObject prefab = Resources.Load<GameObject>(prefab_name);

		if (prefab == null)
		{
			return null;
		} // if

		GameObject instance = (GameObject)Object.Instantiate(prefab);

		return instance.GetComponent<Saveable>();
	} // get_instance()
} // SaveLoad
