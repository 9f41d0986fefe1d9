using System.Collections.Generic;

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

	// The request's data is the sender's "key=value" pairs joined by '&': "rt" is the request type,
	// "lv" the level the request needs; gifts add "gv" (version), "gt" (type) and "ga" (amount).
	public const string REQUEST_TYPE_KEY = "rt";
	public const string REQUEST_LEVEL_KEY = "lv";

	public Dictionary<string, string> data = new Dictionary<string, string>();

	// request_data is one request of the Graph API's answer: id, message, created_time, data,
	// from {id, name} and application {id}.
	public FacebookReceivedRequest(object request_data)
	{
		Dictionary<string, object> request = request_data as Dictionary<string, object>;
		if (request == null)
		{
			return;
		}

		request_id = get_string(request, "id");
		message = get_string(request, "message");
		creation_time = get_string(request, "created_time");

		Dictionary<string, object> from = get_object(request, "from");
		sender_id = get_string(from, "id");
		sender_name = get_string(from, "name");
		from_app_id = get_string(get_object(request, "application"), "id");

		string request_data_string = get_string(request, "data");
		if (request_data_string != null)
		{
			foreach (string pair in request_data_string.Split('&'))
			{
				string[] key_value = pair.Split(new char[] { '=' }, 2);
				if (key_value.Length == 2)
				{
					data[key_value[0]] = key_value[1];
				}
			}
		}

		data.TryGetValue(REQUEST_TYPE_KEY, out facebook_request_type);
		data.TryGetValue(REQUEST_LEVEL_KEY, out message_data);
	}

	private static string get_string(Dictionary<string, object> values, string key)
	{
		object value;
		return (values != null && values.TryGetValue(key, out value)) ? value as string : null;
	}

	private static Dictionary<string, object> get_object(Dictionary<string, object> values, string key)
	{
		object value;
		return (values != null && values.TryGetValue(key, out value)) ? value as Dictionary<string, object> : null;
	}
}
