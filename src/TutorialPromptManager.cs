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

	private void Awake() {
		// The last instance to wake overwrites this, so only one manager is expected per scene.
		s_instance = this;
	}
}
