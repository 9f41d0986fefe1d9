/*
 * Names of the player metrics kept as SmartValue<int> counters by MetricsTracker; an identifier's
 * name is its key, and a name plus a suffix (e.g. a collection name) keys a per-item counter.
 */
public class SmartDictionary
{
	public enum MetricsIdentifier
	{
		TrinketsSold,
		TrinketsTapped,
		TrinketTiersUnlocked,
		TrinketTiersUnlockedCount,
		WatchTiersUnlocked
	} // MetricsIdentifier
} // SmartDictionary
