/*
 * What adding a time-out gives back: the handle that deletes the time-out again.
 */

public class TO_AddResult
{
	private System.Action m_delete_time_out;
	private bool m_is_deleted = false;

	//==========================================================================
	public TO_AddResult(System.Action delete_time_out)
	{
		m_delete_time_out = delete_time_out;

		return;
	} // TO_AddResult()

	//==========================================================================
	// Deletes the time-out, once.
	public void deleteTO()
	{
		if (!m_is_deleted)
		{
			m_is_deleted = true;
			m_delete_time_out();
		} // if

		return;
	} // deleteTO()
} // TO_AddResult
