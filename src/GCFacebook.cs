using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GCFacebook : MonoBehaviour {
	public const string REQUEST_TYPE_INVITE = "INVITE";
	private const int MAX_USERS_PER_REQUEST = 50;
	private const int MAX_ACTIVE_FACEBOOK_REQUESTS = 10;
	private const int NUM_PICTURE_RELOAD_ATTEMPTS = 5;
	private const string IOS_CANCEL_DIALOG_RESPONSE = "fbconnect://success";
	private const float LOAD_USER_AND_FRIENDS_WAIT_TIME = 2.0f;
	private const string USER_PICTURE_URL_FORMAT = "https://graph.facebook.com/{0}/picture";

	[SerializeField] private FacebookFeedPost m_share_post;
	[SerializeField] private FacebookRequest m_invite_request;
	[SerializeField] private FacebookFeedPost m_leaderboard_brag_post;

	private const string FACEBOOK_PUBLISHED_INSTALL_SAVE_KEY = "Social::FacebookPublishedInstall";

	private static FacebookFriend s_current_user;
	private static bool s_loading_current_user;
	private static List<FacebookFriend> s_friends;
	private static readonly object s_friends_lock = new object();
	private static readonly object s_picture_lock = new object();
	private static List<PictureLoadRequest> s_pictures_to_load;
	private static bool s_picture_load_coroutine_running;
	private static Action s_friends_updated;
	private static Action s_current_user_updated;
	private static Action<string> s_picture_loaded_events;
	public static Action<FacebookReceivedRequest> s_request_received_event;
	public static Action s_finished_processing_requests_event;
	private static Action s_logged_out_event = null;

	// Subscribe to this to be able to know when login has successfully occurred.
	public static event Action s_login_succeeded_event;

	private static string[] s_publish_permissions;
	private static Queue<FacebookRequest> s_pending_requests;
	private static GCFacebook s_instance;
	private static bool m_reauthorization_pending = false;

	void Awake() {
		if (s_instance != null) {
			Destroy(gameObject);
			return;
		}

		s_instance = this;
		init_internal();
		DontDestroyOnLoad(this);
		init();
	}

	private void init() {
		ConnectionMonitor.on_connection_changed_event += on_connection_changed_listener;
	}

	private void on_connection_changed_listener(bool connected) {
		if (!connected) {
			clear_friends();
			clear_pending_requests("Network connection lost.");
			s_current_user = null;
		}
	}

	private static void init_internal() {
		if (!FB.IsInitialized)
		{
			FB.Init(s_login_succeeded_event);
		}

		GCFacebookCallbackHandler.add_login_failed_event(login_failed_event);

		GCFacebookCallbackHandler.add_login_succeeded_event(on_session_login_succeded);

		GCFacebookCallbackHandler.add_app_request_success_event(on_app_request_sent);
	}

	/// <summary>
	/// What AuthenticateWithFacebook hands its callback.
	/// </summary>
	public class AuthenticationResult {
		public bool Succeeded;
		public string ErrorCode;
	}

	// Logs in to Facebook, initializing the SDK first when needed, and hands the outcome to
	// on_authenticated.
	private static void AuthenticateWithFacebook(Action<AuthenticationResult> on_authenticated) {
		if (!FB.IsInitialized) {
			FB.Init(null);
		}

		AuthenticationResult result = new AuthenticationResult();
		result.Succeeded = FB.IsLoggedIn;
		result.ErrorCode = FB.IsLoggedIn ? null : "Facebook login failed.";

		on_authenticated(result);
	}

	// A Facebook session has started: load the user (whose arrival raises the login succeeded
	// event), the friends with their scores, and the app requests.
	private static void on_session_login_succeded(string error_code, object session_data) {
		load_current_user();
		load_friends();
		load_installed_friends();
		load_requests();
	}

	public static void login() {
		if (Application.isEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer) {
			if (s_login_succeeded_event != null) {
				s_login_succeeded_event();
			}
		} else {
			if (m_reauthorization_pending)
				m_reauthorization_pending = false;

			GCFacebook.AuthenticateWithFacebook((result) =>
			{
				if(result.Succeeded){
					on_session_login_succeded(result.ErrorCode, null);
				}else{
					login_failed_event(result.ErrorCode);
				}
			});
		}
	}

	public static void logout() {
		clear_friends();
		clear_pending_requests();
		s_current_user = null;
		FB.LogOut();

		if (s_logged_out_event != null) {
			s_logged_out_event();
		}
	}

	private static void reauthorize_with_publish_permissions() {
		m_reauthorization_pending = true;
		AuthenticateWithFacebook((result) =>
		{
			if(result.Succeeded){
				on_session_login_succeded(result.ErrorCode, null);
			}else{
				login_failed_event(result.ErrorCode);
			}
		});
	}

	public void on_application_resume(bool start_new_session) {
		if (FB.IsLoggedIn) {
			if (start_new_session) {
				FB.ActivateApp();
			}
		} else {
			FB.LogOut();
			logout();
		}
	}

	private static void clear_friends() {
		if (s_friends != null) {
			lock (s_friends_lock) {
				s_friends.Clear();
				s_friends = null;
			}
		}
	}

	public static void post_to_feed(FacebookFeedPost feed_post) {
		#if UNITY_EDITOR
		{
			s_current_user.picture = Resources.Load<Texture2D>("Textures/default_facebook_picture");
			s_current_user.name = "Unity Tester";

			s_friends = new List<FacebookFriend>();

			for (int i = 0; i < 20; ++i) {
				FacebookFriend friend = new FacebookFriend();
				friend.id = "100000000000001";
				friend.score = (200000 - (i * 2000)).ToString();
				friend.name = string.Format("Leaderboard G{0}", i);
				friend.picture = Resources.Load<Texture2D>("Textures/default_facebook_picture");
				s_friends.Add(friend);
			}

			s_friends.Sort(delegate(FacebookFriend a, FacebookFriend b)
			{
				return -(int.Parse(a.score) - int.Parse(b.score));
			});

			if (s_current_user_updated != null)
			{
				s_current_user_updated();
			}

			if (s_friends_updated != null)
			{
				s_friends_updated();
			}

			return;
		}
		#elif UNITY_IOS || UNITY_ANDROID
		{
			WWWForm wwwForm = new WWWForm();
			wwwForm.AddField("link", feed_post.link);
			wwwForm.AddField("picture", feed_post.picture);
			wwwForm.AddField("name", feed_post.name);
			wwwForm.AddField("caption", feed_post.caption);
			wwwForm.AddField("description", feed_post.description);
		}
#else
		{
			return;
		}
		#endif
	}

	public static void post_leaderboard_brag() {
		post_to_feed(s_instance.m_leaderboard_brag_post);
	}

	public static void post_share()
	{
		post_to_feed(s_instance.m_share_post);
	}

	// Sends the game's invite through Facebook's request dialog, where the player picks the friends.
	public static void send_invite() {
		send_request(s_instance.m_invite_request);
	}

	public static void send_request(FacebookRequest request) {
		if (request.title.Length > 50) {
			Debug.LogWarningFormat(s_instance, "Title {0} is greater than {1} which is the max allowed by " +
				"Facebook. Facebook is known to fail to send requests when a message is > {1}", request.title, 50);
		}

		if (request.message.Length > 255) {
			Debug.LogWarningFormat(s_instance, "Message {0} is greater than {1} which is the max allowed by " +
				"Facebook. Facebook is known to fail to send requests when a message is > {1}", request.message, 255);
		}

		#if UNITY_EDITOR
		GameObject.FindObjectOfType<GCFacebookCallbackHandler>()
			.on_app_request_success("editor_" + new System.Random().Next(1000, 9999));
		return;
		#endif

		if (ConnectionMonitor.should_send_network_request(NetworkUsageKeys.SEND_FACEBOOK_REQUEST)) {
			if (s_pending_requests == null) {
				s_pending_requests = new Queue<FacebookRequest>();
			}

			s_pending_requests.Enqueue(request);

			if (s_pending_requests.Count == 1) {
				send_pending_requests();
			}
		} else {
			Debug.LogFormat("GCFacebook.send_request(): couldn't send request, reason: {0}",
				ConnectionMonitor.can_send_request_reason);
		}
	}

	private static void send_pending_requests() {
		int num_pending_requests = s_pending_requests.Count;

		if (num_pending_requests == 0) {
			return;
		}

		FacebookRequest request_to_send = s_pending_requests.Peek();
		GCFacebook.send_app_request(request_to_send);
	}

	// Sends the request to its users through Facebook's request dialog.
	private static void send_app_request(FacebookRequest request) {
		FB.AppRequest(request.message, request.to.Split(','), request.data, request.title, on_app_request_sent);
	}

	// The request at the front of the queue has been sent (request_id null: it was not), so
	// the next one goes out.
	private static void on_app_request_sent(string request_id) {
		if (s_pending_requests == null) {
			return;
		}

		if (string.IsNullOrEmpty(request_id)) {
			clear_pending_requests("The app request was not sent.");
			return;
		}

		if (s_pending_requests.Count > 0) {
			s_pending_requests.Dequeue();
		}

		send_pending_requests();
	}

	private static void check_pending_requests(string result) {
		if (int.Parse(result) == s_pending_requests.Count) {
			s_pending_requests.Dequeue();
		}

		send_pending_requests();
	}

	private static void clear_pending_requests(string error) {
		if (!string.IsNullOrEmpty(error)) {
			Debug.LogFormat("GCFacebook.clear_pending_requests(): Had to clear friend requests because: {0}", error);
		}

		if (s_pending_requests != null) {
			s_pending_requests.Clear();
			s_pending_requests = null;
		}
	}

	private static void clear_pending_requests() {
		if (s_pending_requests != null) {
			s_pending_requests.Clear();
			s_pending_requests = null;
		}
	}

	public static void send_invite_to_users(List<string> users)	{
		int num_invites_remaining = users.Count;

		for (int i = 0; i < users.Count; i += MAX_USERS_PER_REQUEST) {
			int num_invites_for_this_request = num_invites_remaining > MAX_USERS_PER_REQUEST ?
				MAX_USERS_PER_REQUEST : num_invites_remaining;

			FacebookRequest facebook_request = new FacebookRequest();
			facebook_request.title = s_instance.m_invite_request.title;
			facebook_request.message = s_instance.m_invite_request.message;
			facebook_request.data = s_instance.m_invite_request.data;
			facebook_request.to = string.Empty;

			for (int j = 0; j < num_invites_for_this_request; ++j) {
				string facebook_id = users[i + j];

				if (!SocialPlatform.does_user_match_current_platform(facebook_id)) {
					continue;
				}

				facebook_request.to += users[i + j];

				if (j != num_invites_for_this_request - 1) {
					facebook_request.to += ",";
				}
			}

			num_invites_remaining -= num_invites_for_this_request;

			if (!string.IsNullOrEmpty(facebook_request.to)) {
				GCFacebook.send_request(facebook_request);
			}
		}
	}

	public static void post_achievement(string url) {
		#if ONLINE
		{
			Debug.LogFormat("Achievement Post: {0}", url);
			post_open_graph("achievements.earn", new Dictionary<string, object> { { "achievement", url } }, true);
		}
		#endif
	}

	public static void post_open_graph(string action, Dictionary<string, object> properties, bool require_token) {
		if (s_instance == null) {
			return;
		}

		s_instance.StartCoroutine(post_open_graph_internal(action, properties, require_token));
	}

	// Posts the open graph action with its properties for the user; an action that needs the
	// user's token waits a moment for a login and is dropped without one.
	private static IEnumerator post_open_graph_internal(string action, Dictionary<string, object> properties, bool require_token) {
		if (require_token && !FB.IsLoggedIn) {
			yield return new WaitForSeconds(GCFacebook.LOAD_USER_AND_FRIENDS_WAIT_TIME);

			if (!FB.IsLoggedIn) {
				Debug.LogFormat("GCFacebook.post_open_graph(): {0} not posted, no user is logged in.", action);
				yield break;
			}
		}

		Dictionary<string, string> form_data = new Dictionary<string, string>();

		foreach (KeyValuePair<string, object> property in properties) {
			form_data[property.Key] = property.Value.ToString();
		}

		FB.API(string.Format("/me/{0}", action), HttpMethod.POST, (string error, object result) => {
			if (!string.IsNullOrEmpty(error)) {
				Debug.Log("Facebook failure post_open_graph: \n" + error);
			}
		}, form_data);
	}

	private static void load_current_user() {
		s_loading_current_user = true;
		FB.API("/me?fields=name,picture", HttpMethod.GET, process_user, null);
	}

	private static void load_requests() {
		FB.API("/apprequests", HttpMethod.GET, process_requests, null);
	}

	private static void delete_request(string request_id)
	{
		FB.API(string.Format("/{0}", request_id), HttpMethod.DELETE, null);
	}

	private static void load_friends() {
		lock (s_friends_lock) {
			s_friends = new List<FacebookFriend>();
		}

		FB.API("/me/?fields=friends{id,name,picture}", HttpMethod.GET, process_friends, null);
	}

	private static void load_installed_friends() {
		FB.API("/me/?fields=friends{id,score}", HttpMethod.GET, process_scores, null);
	}

	public static void load_user_pictures() {
	}

	public static void load_user_picture(string user_id)
	{
		lock(s_picture_lock)
		{
			PictureLoadRequest pictue_to_load = new PictureLoadRequest ();

			pictue_to_load.id = user_id;

			if(s_pictures_to_load == null)
			{
				s_pictures_to_load = new List<PictureLoadRequest>();
			}

			s_pictures_to_load.Add(pictue_to_load);

			if(!s_picture_load_coroutine_running)
			{
				load_single_user_picture();
			}
		}
	}

	// Loads the picture at the front of the queue, gives it to its user, and goes on with the
	// rest of the queue; a failed load is tried again until its attempts run out.
	private static void load_single_user_picture() {
		PictureLoadRequest picture_to_load;

		lock (s_picture_lock) {
			if (s_pictures_to_load == null || s_pictures_to_load.Count == 0) {
				s_picture_load_coroutine_running = false;
				return;
			}

			s_picture_load_coroutine_running = true;
			picture_to_load = s_pictures_to_load[0];
			s_pictures_to_load.RemoveAt(0);
		}

		if (picture_to_load.attempts_remaining <= 0) {
			picture_to_load.attempts_remaining = NUM_PICTURE_RELOAD_ATTEMPTS;
		}

		GCWebCalls.load_texture(string.Format(USER_PICTURE_URL_FORMAT, picture_to_load.id), (WWW www) => {
			if (www == null) {
				--picture_to_load.attempts_remaining;

				if (picture_to_load.attempts_remaining > 0) {
					lock (s_picture_lock) {
						s_pictures_to_load.Add(picture_to_load);
					}
				}
			} else {
				picture_to_load.www = www;
				set_user_picture(picture_to_load.id, www.texture);
			}

			load_single_user_picture();
		}, true);
	}

	private static void set_user_picture(string user_id, Texture2D picture) {
		if (s_current_user != null && s_current_user.id == user_id) {
			s_current_user.picture = picture;
		}

		lock (s_friends_lock) {
			if (s_friends != null) {
				FacebookFriend facebook_friend = s_friends.Find(x => x.id == user_id);

				if (facebook_friend != null) {
					facebook_friend.picture = picture;
				}
			}
		}

		if (s_picture_loaded_events != null) {
			s_picture_loaded_events(user_id);
		}
	}

	private static void login_failed_event(string error) {
		SocialPlatform.Instance.login_failed(SocialPlatform.PlatformType.FACEBOOK);

		if (s_logged_out_event != null) {
			s_logged_out_event();
		}
	}

	private static void call_login_succeeded_events() {
		if(s_login_succeeded_event != null) {
			s_login_succeeded_event();
		}
	}

	/// Reloads the current user, and does a cache refresh of the current user's
	/// friends, and the current user's friends list.
	public static void reload_user_and_friends()
	{
		if (s_instance == null) {
			Debug.LogError("Cannot called reload_user_and_friends when no Facebook instance exists.");
			return;
		}

		s_instance.StartCoroutine(reload_user_and_friends_internal());
	}

	private static IEnumerator reload_user_and_friends_internal() {
		while (true) {
			s_current_user = null;
			load_current_user();

			while (s_loading_current_user) {
				yield return null;
			}

			if (s_current_user != null && FB.IsLoggedIn) {
				load_friends();
				break;
			}

			yield return new WaitForSeconds(GCFacebook.LOAD_USER_AND_FRIENDS_WAIT_TIME);
		}
	}

	private static void reauthorization_succeeded_event()
	{
	}

	public static void add_login_succeeded_event(Action login_event) {
		s_login_succeeded_event += login_event;
	}

	public static void remove_login_succeeded_event(Action login_event) {
		s_login_succeeded_event -= login_event;
	}

	public static void add_login_failed_event(Action<string> login_event) {
		GCFacebookCallbackHandler.add_login_failed_event(login_event);
	}

	public static void add_logout_event(Action logout_event) {
		s_logged_out_event += logout_event;
	}

	public static void remove_logout_event(Action logout_event) {
		s_logged_out_event -= logout_event;
	}

	public static void add_current_user_updated_event(Action updated_event) {
		s_current_user_updated += updated_event;
	}

	public static void remove_current_user_updated_event(Action updated_event) {
		s_current_user_updated -= updated_event;
	}

	public static void add_friends_updated_event(Action updated_event) {
		s_friends_updated += updated_event;
	}

	public static void remove_friends_updated_event(Action updated_event) {
		s_friends_updated -= updated_event;
	}

	public static void add_picture_loaded_event(Action<string> loaded_event) {
		s_picture_loaded_events += loaded_event;
	}

	public static void remove_picture_loaded_event(Action<string> loaded_event) {
		s_picture_loaded_events -= loaded_event;
	}

	private static void sort_friends_by_name() {
		lock (s_friends_lock) {
			if (s_friends != null) {
				s_friends.Sort(delegate(FacebookFriend a, FacebookFriend b) {
					return a.name.CompareTo(b.name);
				});
			}
		}
	}

	private static void process_user(string error, object result) {
		s_loading_current_user = false;

		if (!string.IsNullOrEmpty(error)) {
			SocialPlatform.Instance.login_failed(SocialPlatform.PlatformType.FACEBOOK);
			Debug.Log("Facebook failure process_user: \n" + error + "\n" + result.ToString());
			s_current_user = null;
			return;
		}

		FacebookFriend facebook_user = new FacebookFriend();

		Dictionary<string, object> user_data = result as Dictionary<string, object>;

		if (!user_data.ContainsKey("id")) {
			Debug.Log("Facebook failure process_user: \n" + error + "\n" + result.ToString());
			s_current_user = null;
			return;
		}

		facebook_user.id = user_data["id"] as string;
		facebook_user.name = user_data["name"] as string;

		if(facebook_user.name == string.Empty)
		{
			facebook_user.name = GameConstants.DEFAULT_PLAYER_NAME;
		}

		if (user_data.ContainsKey("picture") == true) {
			Dictionary<string, object> picture_data = ((Dictionary<string, object>)user_data["picture"]);
			Dictionary<string, object> inner_picture_data = ((Dictionary<string, object>)picture_data["data"]);
			string picture_url = (string)(inner_picture_data["url"]);

			GCWebCalls.load_texture(picture_url, delegate(WWW www) {
				if(www == null)
				{
					return;
				}

				facebook_user.picture = www.texture;
			}, false);
		}
		else {
			facebook_user.picture = Resources.Load<Texture2D>("Textures/default_facebook_picture");
		}

		SocialPlatform.Instance.login_completed(facebook_user.name, facebook_user.id, facebook_user.picture);

		s_current_user = facebook_user;

		if (s_current_user_updated != null) {
			s_current_user_updated();
		}

		if(!m_reauthorization_pending)
		{
			if(s_login_succeeded_event != null) {
				s_login_succeeded_event();
			}
		}
		else
		{
			reauthorization_succeeded_event();
		}
	}

	private static void process_friends(string error, object result) {
		if (!string.IsNullOrEmpty(error)) {
			Debug.Log("Facebook failure process_friends: \n" + error + "\n" + result.ToString());
			return;
		}

		Dictionary<string, object> result_data = result as Dictionary<string, object>;

		if (!result_data.ContainsKey("friends")) {
			Debug.Log("Facebook failure process_user: \n" + error + "\n" + result.ToString());
			return;
		}

		Dictionary<string, object> friends_data = result_data["friends"] as Dictionary<string, object>;
		List<object> friend_list = friends_data["data"] as List<object>;

		foreach (object friend_entry in friend_list) {
			FacebookFriend facebook_friend = new FacebookFriend();

			Dictionary<string, object> friend_data = friend_entry as Dictionary<string, object>;

			if (!friend_data.ContainsKey("id")) {
				continue;
			}

			facebook_friend.id = friend_data["id"] as string;
			facebook_friend.name = friend_data["name"] as string;

			if (friend_data.ContainsKey("picture") == true) {
				Dictionary<string, object> picture_data = friend_data["picture"] as Dictionary<string, object>;
				Dictionary<string, object> inner_picture_data = picture_data["data"] as Dictionary<string, object>;
				string url = inner_picture_data["url"] as string;

				GCWebCalls.load_texture(url, (WWW www) =>
				{
					if (www != null)
					{
						facebook_friend.picture = www.texture;
					}
				}, false);
			} else {
				Debug.LogFormat("Friend {0} doesn't have a picture.", facebook_friend.name);
			}

			lock (s_friends_lock) {
				s_friends.Add(facebook_friend);
			}
		}

		sort_friends_by_name();

		if (s_friends_updated != null) {
			s_friends_updated();
		}
	}

	private static void process_installed_friends(string error, object result) {
		if (!string.IsNullOrEmpty(error)) {
			Debug.Log("Facebook failure process_installed_friends: \n" + error + "\n" + result.ToString());
			return;
		}

		Dictionary<string, object> result_data = result as Dictionary<string, object>;

		if (!result_data.ContainsKey("friends")) {
			Debug.Log("Facebook failure process_installed_friends: \n" + error + "\n" + result.ToString());
			return;
		}

		Dictionary<string, object> friends_data = result_data["friends"] as Dictionary<string, object>;
		List<object> friend_list = friends_data["data"] as List<object>;

		foreach (object friend_entry in friend_list) {
			Dictionary<string, object> friend_data = friend_entry as Dictionary<string, object>;

			if (!friend_data.ContainsKey("id")) {
				continue;
			}

			lock (s_friends_lock) {
				FacebookFriend facebook_friend = s_friends.Find (x => x.id == (string)friend_data ["id"]);

				if (facebook_friend != null) 
				{
					facebook_friend.installed = true;

					if (friend_data.ContainsKey ("score") == true) 
					{
						facebook_friend.score = (string)friend_data ["score"];
					} 
					else 
					{
						Debug.Log ("Score not found, manual entry required.");
					}
				}
			}
		}

		if (s_friends_updated != null) {
			s_friends_updated();
		}
	}

	private static void process_requests(string error, object result) {
		if (!string.IsNullOrEmpty(error)) {
			Debug.Log("Facebook failure process_requests: \n" + error + "\n" + result.ToString());
			return;
		}

		Dictionary<string, object> result_data = result as Dictionary<string, object>;

		if (result_data.ContainsKey("data")) {
			List<object> request_list = result_data["data"] as List<object>;

			// Valid requests: the required Level is met, or it's an invite
			foreach (object request_data in request_list) {
				FacebookReceivedRequest facebook_received_request = new FacebookReceivedRequest(request_data);
                bool is_request_type_to_load = facebook_received_request.facebook_request_type == "GIFT" ||
					facebook_received_request.facebook_request_type == REQUEST_TYPE_INVITE;

                if (!string.IsNullOrEmpty(facebook_received_request.message_data) && is_request_type_to_load) {
					int request_level;

					if (int.TryParse(facebook_received_request.message_data, out request_level)) {
						if ((Progression.CurrentLevel >= request_level) ||
                            facebook_received_request.facebook_request_type == REQUEST_TYPE_INVITE) {
							if(s_request_received_event != null)
								s_request_received_event(facebook_received_request);
							FB.API(string.Format("/{0}", facebook_received_request.request_id), HttpMethod.DELETE, null);
						}
					} else {
						Debug.LogFormat("Error: message \"{0}\" has invalid value", facebook_received_request.message_data);
					}
				} else {
					if (is_request_type_to_load) {
						Debug.LogFormat("Error: message \"{0}\" doesn't match the app's store", facebook_received_request.message_data);
					} else {
						Debug.LogFormat("Error: message \"{0}\" doesn't match request being loaded", facebook_received_request.message_data);
					}
				}
			}
		}

		if (s_finished_processing_requests_event != null) {
			s_finished_processing_requests_event();
		}
	}

	private static void process_invite_request(FacebookReceivedRequest request) {
	}

	private static void process_scores(string error, object result) {
		if (!string.IsNullOrEmpty(error)) {
			Debug.Log("Facebook failure process_scores: \n" + error + "\n" + result.ToString());
			return;
		}

		IDictionary<string, object> result_data = result as IDictionary<string, object>;

		if (!result_data.ContainsKey("friends")) {
			Debug.Log("Facebook failure process_installed_friends: \n" + error + "\n" + result.ToString());
			return;
		}

		IDictionary<string, object> friends_data = result_data["friends"] as IDictionary<string, object>;
		List<object> friend_list = friends_data["data"] as List<object>;

		foreach (object friend_entry in friend_list) {
			IDictionary<string, object> friend_data = friend_entry as IDictionary<string, object>;

			if (!friend_data.ContainsKey("id")) {
				continue;
			}

			lock (s_friends_lock) {
				FacebookFriend facebook_friend = s_friends.Find(x => x.id == (string)friend_data["id"]);

				if (facebook_friend != null) {
					facebook_friend.installed = true;

					if (friend_data.ContainsKey("score") == true) {
						facebook_friend.score = (string)friend_data["score"];
					} else {
						Debug.LogWarning("Score not found, manual entry required.");
					}
				}
			}
		}

		if (s_friends_updated != null) {
			s_friends_updated();
		}
	}

	public class FacebookFriend {
		public string id;
		public string name;
		public UnityEngine.Texture2D picture;
		public string score;
		public bool installed;

		public void Reset() {
			id = null;
			name = null;
			score = null;
			installed = false;
		}
	}

	[System.Serializable]
	public class FacebookFeedPost {
		public string link;
		public string picture;
		public string name;
		public string caption;
		public string description;
	}

	[System.Serializable]
	public class FacebookRequest {
		public string title;
		public string message;
		public string to;
		public string data;
	}

	private class PictureLoadRequest {
		public string id;
		public WWW www;
		public int attempts_remaining;
	}
}
