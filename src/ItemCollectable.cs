/*
 * A board item's identity, reward values and state, plus saving and loading it by slot index.
 * save_from_index writes its prefab name, item id, transform and any Saveable's data for that
 * slot, and load_from_index reads the transform and Saveable data back into an item already
 * created for the slot, so both sides must use the same machine name and index.
 * prepare_for_deletion raises on_delete_event so holders such as ItemCollisionTracker drop the
 * item.
 */
using System;
using System.Diagnostics;
using UnityEngine;

public class ItemCollectable : MonoBehaviour
{
	public const string ITEM_TYPE_SAVE_KEY = "ItemCollectable.ItemType";

	[SerializeField] private string m_system_id;
	[SerializeField] private string m_group_id;
	[SerializeField] private string m_item_id;
	[SerializeField] private string m_metrics_id;
	[SerializeField] private int m_saved_id = -1;
	[SerializeField] private int m_value_coins;
	[SerializeField] private int m_value_xp;
	[SerializeField] private int m_value_dozer_dollars;

	private ItemState m_state;

	private Transform m_cached_transform;

	/// <summary>
	/// Starts with an empty handler, so raising it needs no null check.
	/// </summary>
	public event Action<ItemCollectable> on_delete_event = delegate { };

	public string GroupId
	{
		get { return m_group_id; }
		set { m_group_id = value; }
	}

	/// <summary>
	/// ItemId is write-only; Identifier reads the same field.
	/// </summary>
	public string ItemId
	{
		set { m_item_id = value; }
	}

	public string MetricsId
	{
		set { m_metrics_id = value; }
	}

	public string Identifier
	{
		get { return m_item_id; }
	}

	public string Metrics_ID
	{
		get { return m_metrics_id; }
	}

	public int saved_id
	{
		get { return m_saved_id; }
	}

	public int value_coins
	{
		get { return m_value_coins; }
	}

	public int value_xp
	{
		get { return m_value_xp; }
	}

	public int value_dozer_dollars
	{
		get { return m_value_dozer_dollars; }
	}

	public ItemState State
	{
		get { return m_state; }
		set { m_state = value; }
	}

	//===========================================================
	//
	//===========================================================
	private void Awake()
	{
	}

	//===========================================================
	//
	//===========================================================
	public void prepare_for_deletion()
	{
		on_delete_event(this);
	}

	//===========================================================
	//
	//===========================================================
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
	}

	//===========================================================
	//
	//===========================================================
	public void save_from_index(string machine_name, int index)
	{
		// The item's type, the prefab ItemStorage makes it from again, and its id in the board's bundle
		SaveLoad.save_string(name.Replace("(Clone)", ""), machine_name, ItemStorage.instance.name, ITEM_TYPE_SAVE_KEY + "." + index);
		EternityStorage.get_instance(ConfinedAreasManager.instance.current_confined_area._coins_prizes_collectibles_save_key).save(CoinsPrizesCollectiblesData.bundle_key, index, GameSaveKeys.Id, m_item_id);

		// Where it lies, and the data of its kind
		PlayerPrefHelper.save_transform(transform, machine_name + "." + ITEM_TYPE_SAVE_KEY + "." + index);

		// Per-kind data lives on an optional Saveable component, keyed by the same index.
		Saveable saveable = GetComponent<Saveable>();
		if (saveable != null)
		{
			saveable.save_instance_data(index);
		}
	}

	//===========================================================
	//
	//===========================================================
	public void load_from_index(string machine_name, int index)
	{
		Transform item_transform = transform;
		// The key must match save_from_index: for machine m and index 3 it is
		// m.ItemCollectable.ItemType.3.
		PlayerPrefHelper.load_transform(ref item_transform, machine_name + "." + ITEM_TYPE_SAVE_KEY + "." + index);

		Saveable saveable = GetComponent<Saveable>();
		if (saveable != null)
		{
			saveable.load_instance_data(index);
			// IsDataLoaded is set only after load_instance_data returns.
			saveable.IsDataLoaded = true;
		}
	}
}
