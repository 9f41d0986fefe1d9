/*
 * The rate-us dialog: a question label and the events of its rate-us button.
 */
using System;
using UnityEngine;

public class DialogBoxPromptForReviewDialog : MonoBehaviour
{
	public UILabel question_ngui_text_mesh;

	public event Action on_clicked_rate_us_button_pressed_event_listener = delegate { };
	public event Action on_clicked_rate_us_button_pressed_success_event_listener = delegate { };
} // DialogBoxPromptForReviewDialog
