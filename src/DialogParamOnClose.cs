/*
 * Put on a dialog to have something happen when the dialog closes: on_close sends the set message
 * to the set target.
 */
using UnityEngine;

public class DialogParamOnClose : MonoBehaviour
{
	[SerializeField] private GameObject m_target;
	[SerializeField] private string m_message;

	//==========================================================================
	public void on_close()
	{
		m_target.SendMessage(m_message, SendMessageOptions.DontRequireReceiver);

		return;
	} // on_close()
} // DialogParamOnClose
