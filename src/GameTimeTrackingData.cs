using System;
using UnityEngine;

public abstract partial class GameTimeTrackingData : MonoBehaviour
{
	protected const string START_KEY_SUFFIX = ".Start";
	protected const string STOP_KEY_SUFFIX = ".Stop";

	protected float? m_tracking_start_time;
	protected float? m_tracking_stop_time;
	protected abstract string BaseSaveKey { get; }

	/// <summary>
	/// Reads the saved tracking state of the object.
	/// </summary>
	public abstract void load();

	/// <summary>
	/// The object can no longer track what it tracks; it stops for good.
	/// </summary>
	protected void become_ineligible()
	{
		m_tracking_start_time = null;
		m_tracking_stop_time = null;

		on_tracking_stopped();
	}

	/// <summary>
	/// Writes the times tracked so far.
	/// </summary>
	public void save()
	{
		if (m_tracking_start_time.HasValue)
		{
			SaveLoad.set_float(BaseSaveKey + START_KEY_SUFFIX, m_tracking_start_time.Value);
		}
		if (m_tracking_stop_time.HasValue)
		{
			SaveLoad.set_float(BaseSaveKey + STOP_KEY_SUFFIX, m_tracking_stop_time.Value);
		}
	}

	public event Action<GameTimeTrackingData> on_tracking_stopped_event;
	protected virtual void on_tracking_stopped()
	{
		if (on_tracking_stopped_event != null)
		{
			on_tracking_stopped_event(this);
		}
	}
}
