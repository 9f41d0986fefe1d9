/*
 * Shows a dialog or a notification by its NotificationType. BaseDialogManager implements it.
 */
public interface IDialogManager
{
	/// <summary>
	/// Shows the dialog of the type with its data, and returns its view (null if it has none).
	/// </summary>
	object showDialog(NotificationType type, object data = null);

	/// <summary>
	/// Queues a notification whose content is data.
	/// </summary>
	void showNotification(NotificationType type, object data);

	/// <summary>
	/// Queues a notification of text shown for duration seconds.
	/// </summary>
	void showNotification(NotificationType type, string text, float duration);
} // IDialogManager
