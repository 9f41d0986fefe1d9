/*
 * The notice widget: the one line of notice shown at the top of the game screen.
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
	// Takes the notice off the screen.
	public void clear_notice()
	{
		m_notice_label.text = "";
		gameObject.SetActive(false);

		return;
	} // clear_notice()
} // NoticeWidgetController
