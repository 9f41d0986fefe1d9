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

		Set(m_lookup_table[level_in]);
	}
}
