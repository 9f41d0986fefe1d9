/*
 * CoinsPrizesCollectiblesData.cs - the bundle the coins, prizes and collectibles left on the board
 * are saved in.
 */
public static class CoinsPrizesCollectiblesData
{
	public const string bundle_key = "CoinsPrizesCollectibles";
} // CoinsPrizesCollectiblesData
