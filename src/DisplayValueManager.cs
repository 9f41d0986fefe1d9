/*
 * Drives the HUD's displayed coin count: DisplayCoins is bound to the counter labels, and a
 * coin change counts the shown value up or down to the new amount over time.
 */
using UnityEngine;
using EZData;
using System;
using System.Collections;

public partial class DisplayValueManager : MonoBehaviour {
	/// <summary>
	/// Shared state between the listener and increment_value. Because the target and the running
	/// flag live here, a running coroutine sees target changes, and a second coroutine exits at
	/// once.
	/// </summary>
	private class IncrementCoroutineInfo {
		public bool m_coroutine_running;
		public bool m_duration_fixed;
		
		public int m_target_value;
		
		public Action<int> m_set_display_value;
		
		public Func<int> m_get_display_value;
		
		public Action m_periodic_function_call;
		public float m_time_steps;
		public float m_total_time;
		public float m_inverse_total_time;
		public float m_time_between_periodic_action;
		
		public int m_difference_before_time_based_mode;
		
		public IncrementCoroutineInfo(int base_value, Action<int> value_setter, Func<int> value_getter, Action periodic_function_call = null) {
			m_set_display_value = value_setter;
			m_get_display_value = value_getter;
			m_periodic_function_call = periodic_function_call;
			m_target_value = base_value;
		}
		
		public void set_constants(float time_step, float total_time, float time_between_action, int difference_before_switch) {
			m_time_steps = time_step;
			m_total_time = total_time;
			// Precomputed for the progress fraction. A total time of 0 gives infinity here, so
			// increment_value checks m_total_time before using it.
			m_inverse_total_time = 1 / m_total_time;
			m_time_between_periodic_action = time_between_action;
			m_difference_before_time_based_mode = difference_before_switch;
		}
	}
	
	private IncrementCoroutineInfo m_display_coin_coroutine_info;
	
	private static readonly Property<bool> _privatePlayerCoinsScalingActiveProperty = new Property<bool>(false);
	public static bool PlayerCoinsScalingActive {
		set {
			_privatePlayerCoinsScalingActiveProperty.SetValue(value);
		}
	}
	
	static readonly Property<int> _privateDisplayCoinsProperty = new Property<int>(0);
	public static int DisplayCoins {
		set {
			// SetValue is skipped when the value is unchanged.
			if (!_privateDisplayCoinsProperty.GetValue().Equals(value)) {
				_privateDisplayCoinsProperty.SetValue(value);
			}
		}
	}
	
	[SerializeField]
	private float m_time_step_coin_display;
	
	[SerializeField]
	private float m_total_time_coin_display;
	
	[SerializeField]
	private float m_time_between_pulses_coin_display;
	
	[SerializeField]
	private int m_coins_before_time_based_mode;
	
	public void init(Progression progression, ItemHandler item_handler, BonusSystem bonus_system, AnalyticsSamplerCoinDozer analytics_sampler, Menus menus) {
		// The getter reads the bound property, so a count starts from the value actually shown.
		m_display_coin_coroutine_info = new IncrementCoroutineInfo(0, set_coin_display_value, () => _privateDisplayCoinsProperty.GetValue());
		m_display_coin_coroutine_info.set_constants(m_time_step_coin_display, m_total_time_coin_display, m_time_between_pulses_coin_display, m_coins_before_time_based_mode);

		// Initialize the ngui displays
		var specific_value_display_objects = GetComponentsInChildren<smart_value_to_display_specific_value>();
		foreach (var specific_value_display in specific_value_display_objects) {
			// Only displays flagged player_controlled are initialised here.
			if (specific_value_display.player_controlled) {
				specific_value_display.init();
			}
		}

		var event_handler = fenmero.Hub.eventHandlerRegisterAssist;
		// The same listener is also subscribed to ItemHandler's coin event below. A repeated
		// amount is dropped by the target check.
		event_handler.RegisterEventHandler("fenmero.PlayerWallet", "DisplayVcoinChange", coin_updated_event_listener);

		// The player's wallet is the item handler's coin income: show it now and follow its changes.
		m_display_coin_coroutine_info.m_target_value = ItemStorage.cents_to_coins(ItemHandler.CoinIncome);
		// The first value is shown at once, without counting.
		set_coin_display_value(m_display_coin_coroutine_info.m_target_value);
		ItemHandler.on_coin_updated_event += coin_updated_event_listener;
	}

	private void set_coin_display_value(int display_value) {
		DisplayCoins = display_value;
	}

	private void coin_updated_event_listener(int player_coins, string description) {
		fenmero.Hub.fireDbg("DisplayValueManager.DisplayVcoinChange", "current_value", _privateDisplayCoinsProperty.GetValue().ToString());
		// An amount equal to the current target starts nothing. A new target during a count only
		// replaces the target, because the second coroutine exits at once.
		if (player_coins == m_display_coin_coroutine_info.m_target_value) {
			return;
		}
		m_display_coin_coroutine_info.m_target_value = player_coins;
		StartCoroutine(increment_value(m_display_coin_coroutine_info));
	}

	// The coin counter's scaling plays once.
	public static void pulse_coin_counter() {
		PlayerCoinsScalingActive = true;
	}

	/// <summary>
	/// Moves the shown value to info's target one step every m_time_steps seconds. Within
	/// m_difference_before_time_based_mode of the target it counts by one; a larger gap is covered
	/// in m_total_time whatever its size. The periodic call runs every m_time_between_periodic_action
	/// seconds. A target changed while running is followed by the same coroutine.
	/// </summary>
	private IEnumerator increment_value(IncrementCoroutineInfo info) {
		if (info.m_coroutine_running) {
			yield break;
		}
		info.m_coroutine_running = true;

		int start_value = info.m_get_display_value();
		int start_target = info.m_target_value;
		float elapsed_time = 0.0f;
		float time_since_periodic_call = 0.0f;

		while (info.m_get_display_value() != info.m_target_value) {
			// A target change restarts the time-based sweep from the value now shown.
			if (info.m_target_value != start_target) {
				start_value = info.m_get_display_value();
				start_target = info.m_target_value;
				elapsed_time = 0.0f;
			}

			int current_value = info.m_get_display_value();
			int difference = info.m_target_value - current_value;
			int next_value;
			// Example with threshold 10, m_total_time 1 and m_time_steps 0.1, counting from 0 to
			// 100: each step adds 0.1 to elapsed time, giving 10, 20, ..., 90. At 90 the gap is
			// 10, no longer above the threshold, so the count goes 91, 92, ..., 100.
			if (Math.Abs(difference) > info.m_difference_before_time_based_mode) {
				elapsed_time += info.m_time_steps;
				float progress = (info.m_total_time > 0.0f) ? Mathf.Clamp01(elapsed_time * info.m_inverse_total_time) : 1.0f;
				// The cast truncates toward zero, so the sweep moves in whole coins from
				// start_value in either direction.
				next_value = start_value + (int)((info.m_target_value - start_value) * progress);
			}
			else {
				// Math.Sign steps exactly one toward the target.
				next_value = current_value + Math.Sign(difference);
			}
			info.m_set_display_value(next_value);

			time_since_periodic_call += info.m_time_steps;
			// The coin display passes no periodic call, so for it only the timer advances.
			if (info.m_periodic_function_call != null && time_since_periodic_call >= info.m_time_between_periodic_action) {
				time_since_periodic_call = 0.0f;
				info.m_periodic_function_call();
			}

			// WaitForSeconds uses scaled time, so a time scale of 0 pauses the count.
			yield return new WaitForSeconds(info.m_time_steps);
		}

		info.m_coroutine_running = false;
	}
}
