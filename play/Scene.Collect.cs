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
		system<StagesManager>(game);

		// The combo count, a label that shows "x<count>" where the coin went in.
		GameObject combo = new GameObject("Combo");
		combo.layer = MainScreen.NGUI_LAYER;
		combo.AddComponent<UILabel>();
		set(system<FeedbackManager>(game), "m_combo_prefab", Runtime.make_prefab(combo));
	} // collect()
} // Scene
