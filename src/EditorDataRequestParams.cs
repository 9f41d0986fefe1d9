/*
 * What a request to open another app's link carries: the package (an AdSystem.InternalAdType
 * name), whether the app's own URL scheme (internal) or its store page (external) is wanted, and
 * whether to open it silently, without the notification.
 */
public class EditorDataRequestParams
{
	public readonly string package_name;
	public readonly bool is_internal_link;
	public readonly bool is_silent;

	//==============================================================================================

	public EditorDataRequestParams(string package_name, bool is_internal_link, bool is_silent)
	{
		this.package_name = package_name;
		this.is_internal_link = is_internal_link;
		this.is_silent = is_silent;

		return;
	} // EditorDataRequestParams()
} // EditorDataRequestParams
