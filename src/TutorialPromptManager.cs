/*
 * Keeps serialized references to the tutorial prompt bindings and exposes the latest awakened
 * instance through a static field. An editor-only check asserts that every prompt is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

#pragma warning disable 0649

// Manager class that controls which instance of a tutorial prompt to activate based upon certain events.
public class TutorialPromptManager : MonoBehaviour
{	
    [SerializeField] private GamePausedPromptBinding m_coin_attack_prompt_new;
    [SerializeField] private CoinCountPromptBinding m_coin_count_prompt_new;
	[SerializeField] private GamePausedPromptBinding m_double_triple_prompt_new;
	[SerializeField] private GamePausedPromptBinding m_try_tapping_prompt_new;
	[SerializeField] private WhyCoinLimitPromptBinding m_why_coin_limit_prompt_new;
    [SerializeField] private ShakePromptBinding m_small_shake_prompt;

	private static TutorialPromptManager s_instance = null;

	// Build validaton checks
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	private void validity_checks() {
		List<MonoBehaviour> prompts = new List<MonoBehaviour>();
		prompts.Add(this.m_coin_attack_prompt_new);
		prompts.Add(this.m_coin_count_prompt_new);
		prompts.Add(this.m_double_triple_prompt_new);
		prompts.Add(this.m_try_tapping_prompt_new);
		prompts.Add(this.m_small_shake_prompt);
		prompts.Add(this.m_why_coin_limit_prompt_new);

		for (int i = 0; i < prompts.Count; ++i) {
			Debug.Assert(prompts[i] != null, "One of the prompts are null.");
		}
	}

	// The texts of the prompts' notices.
	private const string SHAKE_PROMPT_TEXT = "Shake your device to shake the coins loose!";
	private const string WHY_COIN_LIMIT_PROMPT_TEXT = "Only so many coins can fall at once. Wait for them to land!";
	private const string COIN_COUNT_PROMPT_TEXT = "That was your last coin. More coins come back over time.";
	private const string GAME_PAUSED_PROMPT_TEXT = "Game paused. Tap to keep pushing!";
	// Seconds the game paused prompt stays up before a tap clears it.
	private const float GAME_PAUSED_PROMPT_DELAY_SECONDS = 0.5f;

	private void Awake() {
		// The last instance to wake overwrites this, so only one manager is expected per scene.
		s_instance = this;

		// The moments each prompt names, heard once for the scene's manager
		ShakeSystem.on_shake_level_changed_event -= on_shake_level_changed_listener;
		ShakeSystem.on_shake_level_changed_event += on_shake_level_changed_listener;
		CoinDropSystem.on_drop_limit_reached_event -= on_drop_limit_reached_listener;
		CoinDropSystem.on_drop_limit_reached_event += on_drop_limit_reached_listener;
		CoinDropSystem.on_out_of_coins_event -= on_out_of_coins_listener;
		CoinDropSystem.on_out_of_coins_event += on_out_of_coins_listener;
		EventManager.get_global_event_delegate_list().on_application_resume_event -= on_application_resume_listener;
		EventManager.get_global_event_delegate_list().on_application_resume_event += on_application_resume_listener;
	}

	// No notice shows at the start.
	private void Start() {
		NoticeWidgetController.get_instance().clear_notice();
	}

	// A shake is there to be had for the first time: the shake tutorial's prompt.
	private static void on_shake_level_changed_listener(int shake_level) {
		if (shake_level > (int)ShakeSystem.ShakeLevel.None && !ShakePromptBinding.HasBeenDisplayed) {
			NoticeWidgetController.get_instance().show_notice(SHAKE_PROMPT_TEXT, s_instance.m_small_shake_prompt.gameObject);
			s_instance.m_small_shake_prompt.activate(true);
		}
	}

	// A drop refused at the drop limit: why the coins are limited.
	private static void on_drop_limit_reached_listener() {
		NoticeWidgetController.get_instance().show_notice(WHY_COIN_LIMIT_PROMPT_TEXT, s_instance.m_why_coin_limit_prompt_new.gameObject);
	}

	// No coin left to drop: the coin count.
	private static void on_out_of_coins_listener() {
		NoticeWidgetController.get_instance().show_notice(COIN_COUNT_PROMPT_TEXT, s_instance.m_coin_count_prompt_new.gameObject);
		s_instance.m_coin_count_prompt_new.activate();
	}

	// Back from a pause: the game paused prompt, to tap away.
	private static void on_application_resume_listener(bool new_session_started) {
		NoticeWidgetController.get_instance().show_notice(GAME_PAUSED_PROMPT_TEXT, s_instance.m_try_tapping_prompt_new.gameObject);
		s_instance.m_try_tapping_prompt_new.activate(Time.realtimeSinceStartup, GAME_PAUSED_PROMPT_DELAY_SECONDS);
	}
}
