/*
 * The local player as the store and ad code see them: the preferences store, whether a purchase is
 * under way, and how likely the player is to buy.
 */
public class SlotsPlayer
{
	public enum PropensityToBuy
	{
		LOW,
		MEDIUM,
		HIGH
	} // PropensityToBuy

	private static SlotsPlayer s_instance = null;

	/// <summary>
	/// The one player, made on first use.
	/// </summary>
	public static SlotsPlayer instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new SlotsPlayer();
			}
			return s_instance;
		}
	} // instance

	public readonly PreferencesBase prefs = new PreferencesBase();

	/// <summary>
	/// Nothing reads it; a bonus item button, when destroyed, sets it to its saved state.
	/// </summary>
	public bool purchase_already_in_progress = false;

	/// <summary>
	/// Nothing sets it, so it stays LOW.
	/// </summary>
	public PropensityToBuy propensity_to_buy = PropensityToBuy.LOW;

	//==============================================================================================

	public PropensityToBuy get_propensity_to_buy()
	{
		return this.propensity_to_buy;
	} // get_propensity_to_buy()
} // SlotsPlayer
