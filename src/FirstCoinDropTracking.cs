/*
 * Measures game time from the first tracked run to the first coin drop and reports it through a
 * static event. It then stops, so GameTimeTracking saves and destroys it.
 */
using System;

public partial class FirstCoinDropTracking : GameTimeTrackingData
{
	private static Action<float> s_on_first_coin_dropped_event = null;
	public static event Action<float> on_first_coin_dropped_event
	{
		add
		{
			s_on_first_coin_dropped_event += value;
		}
		remove
		{
			s_on_first_coin_dropped_event -= value;
		}
	}

	private void Start()
	{
		CoinDropSystem.coin_drop_event += on_coin_drop_listener;
	}

	protected override string BaseSaveKey
	{
		get { return "GameTime.FirstCoinDrop"; }
	}

	// Tracking starts at the first run; a first drop already tracked is not tracked again.
	public override void load()
	{
		float start_time = SaveLoad.get_float(BaseSaveKey + START_KEY_SUFFIX, float.MinValue);
		float stop_time = SaveLoad.get_float(BaseSaveKey + STOP_KEY_SUFFIX, float.MinValue);

		if (stop_time != float.MinValue)
		{
			become_ineligible();
			return;
		}

		// An earlier start is kept across runs; a first run starts at the current total game time
		// and saves it.
		m_tracking_start_time = (start_time != float.MinValue) ? start_time : GameTimeTracking.TotalSecondsInGame;
		save();
	}

	private void on_coin_drop_listener()
	{
		// Only the first drop after Start is handled.
		CoinDropSystem.coin_drop_event -= on_coin_drop_listener;

		// Rely on the stopwatch to save after we've logged the time.
		if (m_tracking_start_time.HasValue)
		{
			// Stores the elapsed time, not the moment of the drop: a start of 120 and a total of
			// 150 give 30 seconds.
			m_tracking_stop_time = GameTimeTracking.TotalSecondsInGame - m_tracking_start_time.Value;

			if (s_on_first_coin_dropped_event != null)
			{
				s_on_first_coin_dropped_event(m_tracking_stop_time.Value);
			}

			on_tracking_stopped();
		}
	}
}
