/*
 * The dialogs and notifications that IDialogManager.showDialog and showNotification are asked for.
 */
public enum NotificationType
{
	NO_CONNECTION,
	NO_COINS_INTERSTITIAL_IOS,
	EXTERNAL_API_PACKAGE_DISPLAY_NOTIFICATION,
	PLAYHAVEN_INTERSTITIAL_NO_COINS_IOS,
} // NotificationType
