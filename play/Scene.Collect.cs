// Collecting and losing: the systems a coin or prize that reaches the front tray or a side gutter passes
// through, and the combo count shown where a coin is collected.
using UnityEngine;

public static partial class Scene
{
	private static void collect(GameObject machine, GameObject game)
	{
		system<TutorialManager>(game);
		system<MentorsManager>(game);
		system<CoinAttackManager>(game);
		system<PrizeAttackManager>(game);
		// The multi-coin bonuses, 1 to 5 coins, never capped.
		set(system<StagesManager>(game), "m_default_stage_reward", new StagesManager.StagesReward
		{
			multicoin_bonus_1 = 100, multicoin_bonus_2 = 200, multicoin_bonus_3 = 300, multicoin_bonus_4 = 400, multicoin_bonus_5 = 500,
			multicoin_bonus_minimum_1 = int.MaxValue, multicoin_bonus_minimum_2 = int.MaxValue, multicoin_bonus_minimum_3 = int.MaxValue,
			multicoin_bonus_minimum_4 = int.MaxValue, multicoin_bonus_minimum_5 = int.MaxValue,
		});
		// The silver burst's XP popup, where the item handler finds it.
		GameObject xp_popup = child(game.GetComponentInChildren<ItemHandler>().gameObject, "XPPopupLocation", Vector3.zero);
		set(xp_popup.AddComponent<BonusXPPopup>(), "m_amount_label", xp_popup.AddComponent<UILabel>());

		// The combo count, a label that shows "x<count>" where the coin went in.
		GameObject combo = new GameObject("Combo");
		combo.layer = MainScreen.NGUI_LAYER;
		combo.AddComponent<UILabel>();
		set(system<FeedbackManager>(game), "m_combo_prefab", Runtime.make_prefab(combo));
	} // collect()
} // Scene
