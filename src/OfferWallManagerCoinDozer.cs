/*
 * Extends OfferWallManager so that activate also subscribes points_changed_handler_coindozer to
 * the IMatchboxService publisher, letting published points reach point_query_handler and then
 * on_points_redeemed_event.
 */
using Wellezo.Core.Util;

public class OfferWallManagerCoinDozer : OfferWallManager {
	private const string OLD_TAPJOY_PLAYER_PREF_KEY = "tj_coins_rec";
	private const float APPLY_REWARD_MESSAGE_DURATION = 5f;

	/// <summary>
	/// Set by set_handlers.
	/// </summary>
	private static ItemHandler s_item_handler = null;

	public static void set_handlers(ItemHandler item_handler) {
		s_item_handler = item_handler;
	}

	public OfferWallManagerCoinDozer() {
		this.on_points_redeemed_event += this.points_redeemed_listener;
	}

    /// <summary>
    /// Subscribes to the publisher on the first call only, as the base sets up its providers.
    /// </summary>
    public override void activate(ItemHandler item_handler) {
		bool was_activated = this.m_activated;

		// If we haven't activated yet, finish initializing the ad providers.
        base.activate(item_handler);

		// Register for callbacks.
		if (!was_activated) {
			Service.Get<IMatchboxService>().getPublisher().subscribe(this.points_changed_handler_coindozer);
		}
	}


	public override void show_offerwall() {
		base.show_offerwall();
	}
    public override void action_complete(OfferWallProviders provider, string action_id) {
        // external offerwalls don't have a use for this.
	}

	private void screen_change_listener(ScreenType old_screen, ScreenType new_screen, bool screen_change_was_forced) {
	}

	public void points_changed_handler_coindozer(int points, OfferWallProviders provider) {
		this.point_query_handler(points, provider);
	}

	// Redeemed points are coins for the player.
	private void points_redeemed_listener(int points, OfferWallProviders provider) {
		s_item_handler.add_coin_to_player(ItemStorage.coins_to_cents(points), "OfferWall" + provider);
	}

	public void on_offer_wall_closed() {
		this.offerwall_closed_handler();
	}
}
