/*
 * FlurryWrapperCallbackHandler.cs - sits next to FlurryWrapper and talks to the Flurry ad spaces:
 * fetch_ad asks for an ad in a space to show, and the plug-in's messages about a space (ad received,
 * opened, video completed) are passed on to FlurryWrapper's handlers; an opened ad is passed on
 * after the open-ad delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FlurryWrapperCallbackHandler : MonoBehaviour
{
	public const string AD_OFFERWALL = "OFFERWALL";
	public const string AD_VIDEO_REWARD = "VIDEO_REWARD";

	private float m_open_ad_delay = 0.0f;

	// Spaces asked for an ad and not yet answered.
	private List<string> m_fetching_spaces = new List<string>();

	//===========================================================
	public void set_open_ad_delay(float open_ad_delay)
	{
		m_open_ad_delay = open_ad_delay;

		return;
	} // set_open_ad_delay()

	//===========================================================
	// Asks the plug-in for an ad in ad_space; the answer comes as one of the messages below.
	//===========================================================
	public void fetch_ad(string ad_space)
	{
		if (m_fetching_spaces.Contains(ad_space) == false)
		{
			m_fetching_spaces.Add(ad_space);
		} // if

		Debug.Log("FlurryWrapperCallbackHandler.fetch_ad(): " + ad_space);
		FlurryAds.fetch_and_display_ad(ad_space, gameObject);

		return;
	} // fetch_ad()

	//===========================================================
	// Messages of the plug-in, each naming an ad space.
	//===========================================================
	private void on_space_did_receive_ad(string ad_space)
	{
		forward(ad_space, "space_did_receive_ad_handler");

		return;
	} // on_space_did_receive_ad()

	//===========================================================
	private void on_ad_opened(string ad_space)
	{
		StartCoroutine(forward_ad_opened(ad_space));

		return;
	} // on_ad_opened()

	//===========================================================
	private void on_video_completed(string ad_space)
	{
		gameObject.SendMessage("on_video_completed_handler", ad_space, SendMessageOptions.DontRequireReceiver);

		return;
	} // on_video_completed()

	//===========================================================
	private IEnumerator forward_ad_opened(string ad_space)
	{
		if (m_open_ad_delay > 0.0f)
		{
			yield return new WaitForSeconds(m_open_ad_delay);
		} // if

		gameObject.SendMessage("on_ad_opened_handler", ad_space, SendMessageOptions.DontRequireReceiver);
	} // forward_ad_opened()

	//===========================================================
	// Ends the fetch of ad_space and passes the answer to FlurryWrapper's handler.
	//===========================================================
	private void forward(string ad_space, string handler_name)
	{
		m_fetching_spaces.Remove(ad_space);
		gameObject.SendMessage(handler_name, ad_space, SendMessageOptions.DontRequireReceiver);

		return;
	} // forward()
} // FlurryWrapperCallbackHandler
