/*
 * EternityStorage.cs - a storage of saved records, one storage per key: saves and loads the records
 * of a bundle, the count of them being saved under the bundle.
 */
using System.Collections.Generic;

public class EternityStorage
{
	private const string COUNT_SUFFIX = ".count";

	private static Dictionary<string, EternityStorage> s_instances = new Dictionary<string, EternityStorage>();

	private readonly string m_storage_key;

	//===========================================================
	private EternityStorage(string storage_key)
	{
		m_storage_key = storage_key;
	} // EternityStorage()

	//===========================================================
	// The storage under the key, made on first use.
	//===========================================================
	public static EternityStorage get_instance(string storage_key)
	{
		EternityStorage storage;

		if (s_instances.TryGetValue(storage_key, out storage) == false)
		{
			storage = new EternityStorage(storage_key);
			s_instances.Add(storage_key, storage);
		}

		return storage;
	} // get_instance()

	//===========================================================
	// The saved records of the bundle, null when none is saved.
	//===========================================================
	public SaveData[] load(string bundle_key)
	{
		string bundle_save_key = m_storage_key + "." + bundle_key;
		int count = SaveLoad.get_int(bundle_save_key + COUNT_SUFFIX, 0);

		if (count <= 0)
		{
			return null;
		}

		SaveData[] records = new SaveData[count];
		for (int i = 0; i < count; i++)
		{
			records[i] = new SaveData(bundle_save_key + "." + i);
		}

		return records;
	} // load()

	//===========================================================
	// Saves one value of the bundle's record at the index; the bundle counts the records up to it.
	//===========================================================
	public void save(string bundle_key, int index, string name, string value)
	{
		string bundle_save_key = m_storage_key + "." + bundle_key;

		SaveLoad.set_int(bundle_save_key + COUNT_SUFFIX, index + 1);
		SaveLoad.set_string(bundle_save_key + "." + index + "." + name, value);

		return;
	} // save()
} // EternityStorage
