/*
 * The rate-us dialog: a question label and a rate-us button. A press of the button tells the
 * listeners of the press, then those of its success.
 */
using System;
using UnityEngine;

public class DialogBoxPromptForReviewDialog : MonoBehaviour
{
	public UILabel question_ngui_text_mesh;

	public event Action on_clicked_rate_us_button_pressed_event_listener = delegate { };
	public event Action on_clicked_rate_us_button_pressed_success_event_listener = delegate { };

	//==============================================================================================

	/// <summary>
	/// The rate-us button's click handler.
	/// </summary>
	public void on_rate_us_button_click()
	{
		this.on_clicked_rate_us_button_pressed_event_listener();
		this.on_clicked_rate_us_button_pressed_success_event_listener();

		return;
	} // on_rate_us_button_click()
} // DialogBoxPromptForReviewDialog
