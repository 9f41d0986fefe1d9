/*
 * PlayerProfile.cs - the profile of the player playing: the storage key its saved data go under.
 */
public class PlayerProfile
{
	private const string DEFAULT_STORAGE_KEY = "Player";

	public static PlayerProfile instance = new PlayerProfile();

	// key of the saves of this profile
	public string StorageKey = DEFAULT_STORAGE_KEY;
} // PlayerProfile
