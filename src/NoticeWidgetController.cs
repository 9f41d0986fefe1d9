/*
 * The notice widget: the one line of notice shown at the top of the game screen, with the prompt
 * (one of its children) that goes with it.
 */
using UnityEngine;

public class NoticeWidgetController : MonoBehaviour
{
	private static NoticeWidgetController s_instance = null;

	[SerializeField] private UILabel m_notice_label;

	//==========================================================================
	private void Awake()
	{
		s_instance = this;

		return;
	} // Awake()

	//==========================================================================
	public static NoticeWidgetController get_instance()
	{
		return s_instance;
	} // get_instance()

	//==========================================================================
	// Puts the notice on the screen: its text, and the prompt among the widget's prompts that goes with it.
	public void show_notice(string notice_text, GameObject prompt)
	{
		foreach (Transform child in transform)
		{
			if (child != m_notice_label.transform)
			{
				child.gameObject.SetActive(child.gameObject == prompt);
			} // if
		} // foreach

		m_notice_label.text = notice_text;
		gameObject.SetActive(true);

		return;
	} // show_notice()

	//==========================================================================
	// Takes the notice off the screen.
	public void clear_notice()
	{
		m_notice_label.text = "";
		gameObject.SetActive(false);

		return;
	} // clear_notice()
} // NoticeWidgetController
