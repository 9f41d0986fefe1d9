// The main screen of the scene, in code: the NGUI root, the view model and the labels and sprites bound to the
// game's values.
using UnityEngine;

public static partial class MainScreen
{
	// The layer of the NGUI objects, which the UI camera draws and sends its events to.
	public const int NGUI_LAYER = Layers.NGUI;

	public static void build(GameObject game)
	{
		// The NGUI root: its camera, and the root context where the bindings' paths start.
		GameObject root = ui(null, "UI Root");
		root.AddComponent<UIRoot>();
		NguiRootContext view = root.AddComponent<NguiRootContext>();
		Camera camera = ui(root, "Camera").AddComponent<Camera>();
		camera.orthographic = true;
		// As NGUI's, its view starts behind the dialogs, which stack toward it from the screen.
		camera.nearClipPlane = -1000f;
		camera.clearFlags = CameraClearFlags.Depth;
		camera.cullingMask = 1 << NGUI_LAYER;
		camera.gameObject.AddComponent<UICamera>().eventReceiverMask = 1 << NGUI_LAYER;

		// The view model, its fields pointing at the game's systems; it hands its RootContext to the view.
		GameObject view_model = new GameObject("ViewModel");
		view_model.transform.SetParent(game.transform, false);
		ViewModel model = view_model.AddComponent<ViewModel>();
		model.View = view;
		Scene.set(model,
			"adSystem", game.GetComponentInChildren<AdSystem>(),
			"menus", game.GetComponentInChildren<Menus>(),
			"state", game.GetComponentInChildren<State>(),
			"sgame", game.GetComponentInChildren<sGame>(),
			"display_value_manager", game.GetComponentInChildren<DisplayValueManager>(),
			"dozer_dollar_manager", game.GetComponentInChildren<DozerDollarManager>(),
			"progression", game.GetComponentInChildren<Progression>(),
			"spawner", game.GetComponentInChildren<Spawner>(),
			"m_item_handler", game.GetComponentInChildren<ItemHandler>(),
			"m_item_handler_ui", game.GetComponentInChildren<ItemHandlerUI>(),
			"collectionsManager", game.GetComponentInChildren<CollectionsManager>(),
			"collectionsManagerUI", game.GetComponentInChildren<CollectionsManagerUI>(),
			"m_puzzle_manager_ui", game.GetComponentInChildren<PuzzleManagerUI>(),
			"gameCenterScript", game.GetComponentInChildren<GameCenterScript>(),
			"m_product_sale_manager", game.GetComponentInChildren<ProductSaleManager>(),
			"m_coin_drop_system", game.GetComponentInChildren<CoinDropSystem>(),
			"m_iap_helper", game.GetComponentInChildren<IAPHelper>(),
			"m_shake_system", game.GetComponentInChildren<ShakeSystem>());

		// The main screen: coins, dozer dollars, level and the XP bar, each bound to the game's value.
		GameObject main = ui(root, "Main");
		main.AddComponent<UIPanel>();
		label(main, "Coins", "ViewModel.display_value_manager.DisplayCoins");
		label(main, "DozerDollars", "ViewModel.dozer_dollar_manager.DozerDollars");
		label(main, "Level", "ViewModel.progression.CurrentLevel");
		GameObject xp_bar = ui(main, "XPBar");
		xp_bar.AddComponent<UIFilledSprite>().spriteName = "xp_bar_fill";
		xp_bar.AddComponent<NguiFillAmountBinding>().Path = "ViewModel.progression.LevelProgress";

		// The coin regeneration's countdown to the next coin, from the regen manager's UI.
		Scene.set(model, "regen_manager_ui", ui(main, "RegenManagerUI").AddComponent<RegenManagerUI>());
		label(main, "RegenCountdown", "ViewModel.regen_manager_ui.CoinRegenSecondsRemaining");
		// The multi-coin bonus, level up and +1 regen popups, shown while they are up.
		popup(main, "CoinPopup", "ViewModel.m_item_handler.CoinPopupActive");
		popup(main, "LevelUpPopup", "ViewModel.progression.LevelUpPopupActive");
		popup(main, "PlusOneRegenPopup", "ViewModel.progression.PlusOneRegenPopupActive");
		shake(main);
		free_coins(main);
		social(main);
		puzzle_button(main);
		prizes(main);
		shops(root, main);
		bonus_items(root, main);
		ads(main);

		return;
	} // build()

	// A label whose text is bound to the value at path.
	private static void label(GameObject parent, string name, string path)
	{
		GameObject go = ui(parent, name);
		go.AddComponent<UILabel>();
		go.AddComponent<NguiTextBinding>().Path = path;

		return;
	} // label()

	// A label with the popup's name, shown while the value at path is true.
	private static void popup(GameObject parent, string name, string path)
	{
		GameObject go = ui(parent, name);
		go.AddComponent<UILabel>().text = name;
		go.AddComponent<NguiVisibilityBinding>().Path = path;

		return;
	} // popup()

	// An object on the NGUI layer under the parent (none for a root).
	internal static GameObject ui(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.layer = NGUI_LAYER;
		if (parent != null)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	} // ui()
} // MainScreen
