/*
 * Stores a pause start time and delay from activate and a shared GameSpeed from init; a click
 * clears the current notice through NoticeWidgetController.
 */
using UnityEngine;

public class GamePausedPromptBinding : MonoBehaviour
{
	private float m_num_seconds_delay;

	// Game Speed will always be referenced globally
	private static GameSpeed s_game_speed = null;

	// Variables controlling this class' behavior.
	private float m_pause_start = 0f;

	public void activate(float pause_start, float num_seconds_delay) {
		m_pause_start       = pause_start;
		m_num_seconds_delay = num_seconds_delay;
	}

	/// <summary>
	/// Static, so one GameSpeed serves every instance.
	/// </summary>
	public static void init(GameSpeed game_speed) {
		s_game_speed = game_speed;
	}

	// A tap clears the prompt once it has been up for its delay.
	private void OnClick() {
		if (Time.realtimeSinceStartup < m_pause_start + m_num_seconds_delay) {
			return;
		}
		NoticeWidgetController.get_instance().clear_notice();
	}
}
