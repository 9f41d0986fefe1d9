using System;
using UnityEngine;

public class Bonus<T> : SmartValue<T> where T : IComparable
{
	private const int MAX_NUM_BONUS_LEVELS = 10;

	public event Action<int> on_level_changed_event;

	private int m_level;
	public int Level { private get { return m_level; } set { m_level = value; } }

	private T[] m_lookup_table;
	public T[] LookupTable { set { m_lookup_table = value; } }

	public Bonus(string name) : base(name)
	{
		m_level = 0;
	}

	public void on_level_changed_listener(int level_in)
	{
		if(level_in < 0)
		{
			Debug.LogErrorFormat("level_in must be greater than < 0. level_in = {0}", level_in);
		}

		if(level_in >= m_lookup_table.Length)
		{
			Debug.LogErrorFormat("level_in must be < m_lookup_table.Length. level_in = {0}, m_lookup_table.Length = {1}", level_in, m_lookup_table.Length);
		}

		Value = m_lookup_table[level_in];
	}
}

/// <summary>
/// The bonus game of a machine; AdsDisabled tells whether ads are kept off while it is on the machine.
/// </summary>
public class Bonus : MonoBehaviour
{
	[SerializeField] private bool m_ads_disabled = false;

	public bool AdsDisabled { get { return m_ads_disabled; } }
}
