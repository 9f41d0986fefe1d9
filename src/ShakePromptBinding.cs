/*
 * activate turns on a child named jolt when one exists, and a click clears the current notice.
 */
using UnityEngine;

public class ShakePromptBinding : MonoBehaviour
{
	private const string SHAKE_TUTORIAL_PLAYED_PLAYER_PREF = "shake_tutorial";
	private const int SHAKE_TUTORIAL_HAS_BEEN_DISPLAYED = 1;
	[SerializeField] private ShakePromptBinding m_next_shake_prompt;

	// True once the shake tutorial has been shown.
	public static bool HasBeenDisplayed {
		get { return PlayerPrefs.GetInt(SHAKE_TUTORIAL_PLAYED_PLAYER_PREF, 0) == SHAKE_TUTORIAL_HAS_BEEN_DISPLAYED; }
	}

	public void activate(bool is_first_prompt) {
		if (is_first_prompt) {
			PlayerPrefs.SetInt(SHAKE_TUTORIAL_PLAYED_PLAYER_PREF, SHAKE_TUTORIAL_HAS_BEEN_DISPLAYED);
		}

		// FindChild searches only direct children by name, so a deeper jolt object is not found.
		Transform jolt_transform = this.transform.FindChild("jolt");
		if (jolt_transform != null) {
			jolt_transform.gameObject.SetActive(true);
		}
	}

	private void OnClick() {
		NoticeWidgetController.get_instance().clear_notice();
	}
}
