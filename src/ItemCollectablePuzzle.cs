/*
 * ItemCollectablePuzzle: a puzzle piece collectable on the playfield. It shows a plane and a glow under the
 * piece, which hide_plane_and_glow hides (at once, or after a delay in seconds).
 */
using System.Collections;
using UnityEngine;

public class ItemCollectablePuzzle : ItemCollectable
{
	[SerializeField] private GameObject m_plane = null;
	[SerializeField] private GameObject m_glow = null;

	//==========================================================================
	public void hide_plane_and_glow(float delay_seconds)
	{
		if (delay_seconds <= 0.0f)
		{
			this.hide_plane_and_glow_now();
		} // if
		else
		{
			this.StartCoroutine(this.hide_plane_and_glow_after(delay_seconds));
		} // else

		return;
	} // hide_plane_and_glow()

	//==========================================================================
	private IEnumerator hide_plane_and_glow_after(float delay_seconds)
	{
		yield return new WaitForSeconds(delay_seconds);

		this.hide_plane_and_glow_now();
	} // hide_plane_and_glow_after()

	//==========================================================================
	private void hide_plane_and_glow_now()
	{
		if (this.m_plane != null)
		{
			this.m_plane.SetActive(false);
		} // if

		if (this.m_glow != null)
		{
			this.m_glow.SetActive(false);
		} // if

		return;
	} // hide_plane_and_glow_now()
} // ItemCollectablePuzzle
