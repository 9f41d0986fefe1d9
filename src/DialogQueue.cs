/*
 * Queues of dialogs waiting to be shown: the dialogs of one queue are shown one at a time, the
 * next one when the one showing is released.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogQueue
{
	public enum Queue
	{
		PIECE,
		MULTI_PIECE,
	} // Queue

	// A dialog waiting in a queue, with the named values it displays.
	public class Entry
	{
		public GameObject dialog_prefab;
		public INamedValueRegistry named_values;
	} // Entry

	private Dictionary<Queue, System.Collections.Generic.Queue<Entry>> m_waiting = new Dictionary<Queue, System.Collections.Generic.Queue<Entry>>();
	private Dictionary<Queue, GameObject> m_showing = new Dictionary<Queue, GameObject>();

	//==========================================================================
	public void enqueue(Queue queue, GameObject dialog_prefab, INamedValueRegistry named_values)
	{
		if (!m_waiting.ContainsKey(queue))
		{
			m_waiting[queue] = new System.Collections.Generic.Queue<Entry>();
		} // if

		Entry entry = new Entry();
		entry.dialog_prefab = dialog_prefab;
		entry.named_values = named_values;
		m_waiting[queue].Enqueue(entry);

		return;
	} // enqueue()

	//==========================================================================
	// The next waiting dialog of the queue, or null when none waits.
	public Entry dequeue(Queue queue)
	{
		if (!m_waiting.ContainsKey(queue) || m_waiting[queue].Count == 0)
		{
			return null;
		} // if

		return m_waiting[queue].Dequeue();
	} // dequeue()

	//==========================================================================
	public bool is_showing(Queue queue)
	{
		GameObject dialog_object;
		return m_showing.TryGetValue(queue, out dialog_object) && dialog_object != null;
	} // is_showing()

	//==========================================================================
	public void set_showing(Queue queue, GameObject dialog_object)
	{
		m_showing[queue] = dialog_object;

		return;
	} // set_showing()

	//==========================================================================
	// Frees the queue that was showing the dialog; false when no queue showed it.
	public bool release(GameObject dialog_object, out Queue queue)
	{
		foreach (var pair in m_showing)
		{
			if (pair.Value == dialog_object)
			{
				queue = pair.Key;
				m_showing.Remove(pair.Key);
				return true;
			} // if
		} // foreach

		queue = default(Queue);
		return false;
	} // release()
} // DialogQueue
