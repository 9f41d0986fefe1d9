/*
 * ShareHandler: offers the player to share collection tier achievements on Facebook, posting a feed story
 * through GCFacebook.
 */

public static class ShareHandler
{
	//==========================================================================
	public static void present_tier_skip_fb_share_with_popup(int tier)
	{
		GCFacebook.FacebookFeedPost feed_post = new GCFacebook.FacebookFeedPost();
		feed_post.name = "Collection tier " + tier + " reached!";
		feed_post.caption = "I skipped ahead to collection tier " + tier + ".";
		feed_post.description = "Collect every prize to reach the next tier.";

		// The post's fields are all filled before it goes to GCFacebook.post_to_feed, and this
		// method reads no result back from the call.
		GCFacebook.post_to_feed(feed_post);

		return;
	} // present_tier_skip_fb_share_with_popup()

	//==========================================================================
	public static void present_tier_skip_awarded_fb_restart_with_popup(int tier)
	{
		GCFacebook.FacebookFeedPost feed_post = new GCFacebook.FacebookFeedPost();
		// Fills the same three fields as the skip post, with the same description text; tier 5
		// gives "All collections at tier 5!".
		feed_post.name = "All collections at tier " + tier + "!";
		feed_post.caption = "Every prize collection reached tier " + tier + " and starts again.";
		feed_post.description = "Collect every prize to reach the next tier.";

		GCFacebook.post_to_feed(feed_post);

		return;
	} // present_tier_skip_awarded_fb_restart_with_popup()
} // ShareHandler
