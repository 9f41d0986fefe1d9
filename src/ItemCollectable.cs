using System;
using System.Diagnostics;
using UnityEngine;

public class ItemCollectable : MonoBehaviour
{
	[SerializeField] private string m_system_id;
	[SerializeField] private string m_group_id;
	[SerializeField] private string m_item_id;
	[SerializeField] private string m_metrics_id;

	private Transform m_cached_transform;

	public event Action<ItemCollectable> on_delete_event;

	public string GroupId
	{
		set { m_group_id = value; }
	}

	public string ItemId
	{
		set { m_item_id = value; }
	}

	public string MetricsId
	{
		set { m_metrics_id = value; }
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
	}

	//===========================================================
	//
	//===========================================================
	public void load_from_index(string machine_name, int index)
	{
	}
}
