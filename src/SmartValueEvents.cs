/*
 * The one table of named-value observers: for each value id, the actions to run after the value
 * changes. NamedValue.add_observer fills it and SmartValue's changes run it.
 */
using System;
using System.Collections.Generic;

public class SmartValueEvents
{
	public static readonly SmartValueEvents instance = new SmartValueEvents();

	public readonly Dictionary<int, List<Action>> m_observer_map = new Dictionary<int, List<Action>>();

	//==========================================================================
	public void add_observer(int value_id, Action observer)
	{
		List<Action> observers;
		if (!m_observer_map.TryGetValue(value_id, out observers))
		{
			observers = new List<Action>();
			m_observer_map[value_id] = observers;
		}
		observers.Add(observer);

		return;
	} // add_observer()

	//==========================================================================
	public void notify(int value_id)
	{
		List<Action> observers;
		if (m_observer_map.TryGetValue(value_id, out observers))
		{
			// A copy, so an observer may add or remove observers while it runs.
			foreach (Action observer in observers.ToArray())
			{
				observer();
			}
		}

		return;
	} // notify()

	//==========================================================================
	public void remove_observers(int value_id)
	{
		m_observer_map.Remove(value_id);

		return;
	} // remove_observers()
} // SmartValueEvents
