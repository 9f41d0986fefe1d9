// Levelling up: the level bonuses in the order the levels give them, the auto coin dropper the coin shower
// times, and the bonus coins (the giant coin, the silver burst coin) with the spot where they come in.
using UnityEngine;

public static partial class Scene
{
	private static void level_up(GameObject machine, GameObject game)
	{
		// The bonuses, level after level: A, then B under the current regen limit system; then again from the start.
		GameObject bonuses = game.GetComponentInChildren<LevelBonusManager>().gameObject;
		set(bonuses.GetComponent<LevelBonusManager>(),
			"LEVEL_BONUSES_A", new[] { level_bonus(bonuses, LevelBonus.Type.CoinWall), level_bonus(bonuses, LevelBonus.Type.CoinShower), level_bonus(bonuses, LevelBonus.Type.GiantCoin) },
			"LEVEL_BONUSES_B", new[] { level_bonus(bonuses, LevelBonus.Type.RegenLimit), level_bonus(bonuses, LevelBonus.Type.SilverBurst), level_bonus(bonuses, LevelBonus.Type.GiftCoin) });
		// The auto coin dropper presses at random points over the drop zones (x across the board, y along it).
		set(machine.AddComponent<AutoCoinDropper>(), "m_x_min", -1.4f, "m_x_max", 1.4f, "m_y_min", -0.9f, "m_y_max", 0.4f);

		// The bonus coins come in on the board in front of the pusher; the gift card's is a gold giant coin.
		ConfigData.GiftCardBonus gift_card_bonus = game.GetComponentInChildren<ConfigData>().m_gift_card_bonus;
		gift_card_bonus.spawn_position = new Vector3(0f, 0.1f, 1.3f);
		gift_card_bonus.coin_type_initial = "G";
		GameObject giant_coin = coin("G" + GiantCoiner.get_static_tag(), Coin.Type.GOLD);
		set(giant_coin.GetComponent<BoxCollider>(), "size", new Vector3(0.6f, 0.1f, 0.6f));
		set(giant_coin.GetComponent<Coin>(), "m_value", 10);
		giant_coin.AddComponent<GiantCoin>();
		GiantCoin.register(Runtime.make_prefab(giant_coin));
		GameObject silver_burst_coin = coin("SilverBurstCoin", Coin.Type.SILVER_BURST);
		silver_burst_coin.GetComponent<Coin>()._bonuses = new[] { 10 };
		Resources.register("SilverBurstCoin", Runtime.make_prefab(silver_burst_coin));
	} // level_up()

	private static LevelBonus level_bonus(GameObject parent, LevelBonus.Type type)
	{
		return set(child(parent, type.ToString(), Vector3.zero).AddComponent<LevelBonus>(), "m_bonus_type", type, "m_sprite_name", "level_bonus_" + type);
	} // level_bonus()
} // Scene
