/*
 * GiftSaveKeys.cs - the names of the prizes that gifts and bonuses can earn.
 */
public static class GiftSaveKeys
{
	public enum Prizes
	{
		dozer_dollar
	} // Prizes
} // GiftSaveKeys
