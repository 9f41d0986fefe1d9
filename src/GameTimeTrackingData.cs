using System;
using UnityEngine;

public abstract partial class GameTimeTrackingData : MonoBehaviour
{
	protected const string START_KEY_SUFFIX = ".Start";
	protected const string STOP_KEY_SUFFIX = ".Stop";

	protected float? m_tracking_start_time;
	protected float? m_tracking_stop_time;
	protected abstract string BaseSaveKey { get; }

	public event Action<GameTimeTrackingData> on_tracking_stopped_event;
	protected virtual void on_tracking_stopped()
	{
		if (on_tracking_stopped_event != null)
		{
			on_tracking_stopped_event(this);
		}
	}
}
