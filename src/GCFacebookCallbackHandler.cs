/*
 * GCFacebookCallbackHandler.cs - receives the Facebook plug-in's messages (login succeeded or
 * failed, app request sent) and passes each to the listeners GCFacebook has added.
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

	//===========================================================
	// The plug-in has started a session; result is its answer.
	//===========================================================
	public void on_login_succeeded(string result)
	{
		s_login_succeeded_event(null, result);

		return;
	} // on_login_succeeded()

	//===========================================================
	public void on_login_failed(string error)
	{
		Debug.Log("GCFacebookCallbackHandler.on_login_failed(): " + error);
		s_login_failed_event(error);

		return;
	} // on_login_failed()
} // GCFacebookCallbackHandler
