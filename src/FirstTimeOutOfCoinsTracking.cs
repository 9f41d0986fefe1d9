/*
 * Tracks the first time the player runs out of coins and reports it together with the saved first
 * coin drop time. load() always stops it as ineligible, which hands it to GameTimeTracking for
 * saving and removal.
 */
using System;

public partial class FirstTimeOutOfCoinsTracking : GameTimeTrackingData
{
	private static Action<float, float> s_on_first_out_of_coins_event = null;
	public static event Action<float, float> on_first_out_of_coins_event
	{
		add
		{
			s_on_first_out_of_coins_event += value;
		}
		remove
		{
			s_on_first_out_of_coins_event -= value;
		}
	}

	void Start()
	{
		CoinDropSystem.on_out_of_coins_event += on_out_of_coins_listener;
	}

	protected override string BaseSaveKey
	{
		get { return "GameTime.FirstTimeOutOfCoins"; }
	}

	public override void load()
	{
		become_ineligible();
	}

	private void on_out_of_coins_listener()
	{
		if (CoinStashUpdater.s_is_out_of_coins)
		{
			// This is an absolute total game time, unlike the elapsed value that
			// FirstCoinDropTracking stores.
			m_tracking_stop_time = GameTimeTracking.TotalSecondsInGame;

			// Only report this event to analytics if the first coin was dropped before the first popper was dropped.
			if (!m_tracking_stop_time.HasValue || m_tracking_stop_time.Equals(m_tracking_start_time))
			{
				float time_in_game_at_first_coin_drop = 0.0f;

				if (SaveLoad.has_key(m_first_coin_drop_save_key))
				{
					// A missing key leaves the first drop time at 0.
					time_in_game_at_first_coin_drop = SaveLoad.get_float(m_first_coin_drop_save_key);
				}

				if (s_on_first_out_of_coins_event != null)
				{
					s_on_first_out_of_coins_event(m_tracking_stop_time.Value, time_in_game_at_first_coin_drop);
				}
			}

			// Tracking stops on any out-of-coins event while the flag is set, whether or not the
			// event was raised.
			on_tracking_stopped();
		}
	}

	[UnityEngine.SerializeField] private string m_first_coin_drop_save_key;
}
