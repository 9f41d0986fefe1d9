/*
 * Each time the object is enabled, a coroutine clears the current notice after TIME_UNTIL_DISPLAY
 * seconds; a click clears it sooner.
 */
using UnityEngine;
using System.Collections;


public class WhyCoinLimitPromptBinding : MonoBehaviour
{
			
	/// <summary>
	/// Seconds the prompt stays up before HideTimer clears the notice.
	/// </summary>
	private const float TIME_UNTIL_DISPLAY = 4f;
	
	public void OnEnable()
	{
		// Coroutines stop when the GameObject is deactivated, so disabling it early cancels the
		// pending clear, and re-enabling starts a fresh wait.
		StartCoroutine(HideTimer());
	}
	
	private void OnClick() {
		NoticeWidgetController.get_instance().clear_notice();
	}
	
	private IEnumerator HideTimer()
	{
		yield return new WaitForSeconds(TIME_UNTIL_DISPLAY);
		NoticeWidgetController.get_instance().clear_notice();
	}
	
}
