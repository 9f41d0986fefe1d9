/*
 * SocialPlatform.cs - the social platform the player logs in to (Facebook or Game Center): who is
 * logged in, and whether a user id belongs to the current platform.
 */
using UnityEngine;

public class SocialPlatform
{
	public enum PlatformType
	{
		NONE,
		FACEBOOK,
		GAME_CENTER
	} // PlatformType

	// Game Center player ids start with this; Facebook ids are numbers.
	private const string GAME_CENTER_ID_PREFIX = "G:";

	private static SocialPlatform s_instance = null;

	// The platform the player uses; nothing sets it, so it stays Facebook.
	public static PlatformType s_current_platform = PlatformType.FACEBOOK;

	public string user_name = null;
	public bool is_logged_in = false;

	//===========================================================
	public static SocialPlatform Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new SocialPlatform();
			} // if

			return s_instance;
		}
	} // Instance

	//===========================================================
	public static bool does_user_match_current_platform(string user_id)
	{
		if (string.IsNullOrEmpty(user_id))
		{
			return false;
		} // if

		PlatformType user_platform = user_id.StartsWith(GAME_CENTER_ID_PREFIX) ? PlatformType.GAME_CENTER : PlatformType.FACEBOOK;

		return user_platform == s_current_platform;
	} // does_user_match_current_platform()

	//===========================================================
	public void login_completed(string name, string id, Texture2D picture)
	{
		this.user_name = name;
		this.is_logged_in = true;

		return;
	} // login_completed()

	//===========================================================
	// A failed login on the current platform leaves nobody logged in.
	//===========================================================
	public void login_failed(PlatformType platform)
	{
		Debug.Log("SocialPlatform.login_failed(): " + platform);

		if (platform == s_current_platform)
		{
			this.user_name = null;
			this.is_logged_in = false;
		} // if

		return;
	} // login_failed()
} // SocialPlatform
