public class FacebookReceivedRequest
{
	public string request_id;
	public string message;
	public string creation_time;
	public string facebook_request_type;
	public string message_data;
	public string sender_id;
	public string sender_name;
	public string from_app_id;

	public FacebookReceivedRequest(object request_data)
	{
	}
}
