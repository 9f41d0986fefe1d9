/*
 * Opens the link of another app from a cross-promotion: the URL comes from the live data under the
 * package name with an _INTERNAL_URL or _EXTERNAL_URL suffix. Unless the request is silent, a
 * notification names the package first.
 */
using UnityEngine;

public static class StoreKitEventListener
{
	public const string INTERNAL_URL_KEY_SUFFIX = "_INTERNAL_URL";
	public const string EXTERNAL_URL_KEY_SUFFIX = "_EXTERNAL_URL";

	//==============================================================================================

	public static void display_notification_and_open_api_link(EditorDataRequestParams request_params, Data.LiveData live_data)
	{
		string url_key = request_params.package_name + (request_params.is_internal_link ? INTERNAL_URL_KEY_SUFFIX : EXTERNAL_URL_KEY_SUFFIX);
		string url = live_data.getString(url_key);

		if (string.IsNullOrEmpty(url))
		{
			Debug.LogWarning("No link for " + request_params.package_name + " under " + url_key);
			return;
		}

		// The notification needs a dialog manager registered with Service; without one the link
		// still opens.
		IDialogManager dialog_manager = Service.Get<IDialogManager>();
		if (!request_params.is_silent && dialog_manager != null)
		{
			ExternalApiPackageDisplayNotificationData notification_data = new ExternalApiPackageDisplayNotificationData(request_params.package_name, url, live_data);
			dialog_manager.showNotification(NotificationType.EXTERNAL_API_PACKAGE_DISPLAY_NOTIFICATION, notification_data);
		}

		Application.OpenURL(url);

		return;
	} // display_notification_and_open_api_link()
} // StoreKitEventListener
