// Social and Game Center: the Facebook object with its plug-in's callback handler and the posts and invite it
// sends; the Game Center achievements (the count that unlocks each) and the coins leaderboard.
using UnityEngine;

public static partial class Scene
{
	private static void social(GameObject machine, GameObject game)
	{
		GCFacebook facebook = system<GCFacebook>(game);
		facebook.gameObject.AddComponent<GCFacebookCallbackHandler>();
		GCFacebook.FacebookFeedPost post = new GCFacebook.FacebookFeedPost { link = "", picture = "", name = "Coin pusher", caption = "Come and push coins", description = "Come and push coins with me" };
		set(facebook,
			"m_share_post", post,
			"m_leaderboard_brag_post", post,
			"m_invite_request", new GCFacebook.FacebookRequest { title = "Come and play", message = "Come and push coins with me!", to = "", data = "rt=INVITE&lv=0" });

		set(game.GetComponentInChildren<GameCenterItemHandler>(),
			"m_coin_achievement_ids", new string[] { "coins_1", "coins_10", "coins_100" },
			"m_coin_achievement_levels", new int[] { 1, 10, 100 },
			"m_prize_achievement_ids", new string[] { "prizes_1", "prizes_10", "prizes_100" },
			"m_prize_achievement_levels", new int[] { 1, 10, 100 },
			"m_coins_leaderboard_id", "total_coins");
	} // social()
} // Scene
