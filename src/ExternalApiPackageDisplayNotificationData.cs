/*
 * The content of a notification that points the player to another app or the more-games page:
 * title, text, and the live data its links are read from.
 */
public class ExternalApiPackageDisplayNotificationData
{
	public readonly string title;
	public readonly string text;
	public readonly Data.LiveData live_data;

	//==============================================================================================

	public ExternalApiPackageDisplayNotificationData(string title, string text, Data.LiveData live_data)
	{
		this.title = title;
		this.text = text;
		this.live_data = live_data;

		return;
	} // ExternalApiPackageDisplayNotificationData()

	//==============================================================================================

	public override string ToString()
	{
		return this.title + ": " + this.text;
	} // ToString()
} // ExternalApiPackageDisplayNotificationData
