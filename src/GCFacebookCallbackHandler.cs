/*
 * GCFacebookCallbackHandler.cs - keeps the listeners GCFacebook adds for the Facebook plug-in's
 * messages, and passes the app request sent to its listeners.
 */
using System;
using UnityEngine;

public class GCFacebookCallbackHandler : MonoBehaviour
{
	private static Action<string> s_login_failed_event = delegate { };
	private static Action<string, object> s_login_succeeded_event = delegate { };
	private static Action<string> s_app_request_success_event = delegate { };

	//===========================================================
	public static void add_login_failed_event(Action<string> login_failed_listener)
	{
		s_login_failed_event += login_failed_listener;

		return;
	} // add_login_failed_event()

	//===========================================================
	public static void add_login_succeeded_event(Action<string, object> login_succeeded_listener)
	{
		s_login_succeeded_event += login_succeeded_listener;

		return;
	} // add_login_succeeded_event()

	//===========================================================
	public static void add_app_request_success_event(Action<string> app_request_success_listener)
	{
		s_app_request_success_event += app_request_success_listener;

		return;
	} // add_app_request_success_event()

	//===========================================================
	// The plug-in has sent an app request; request_id names it.
	//===========================================================
	public void on_app_request_success(string request_id)
	{
		Debug.Log("GCFacebookCallbackHandler.on_app_request_success(): " + request_id);
		s_app_request_success_event(request_id);

		return;
	} // on_app_request_success()
} // GCFacebookCallbackHandler
