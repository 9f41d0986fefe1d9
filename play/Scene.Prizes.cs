// The prize collections: the collections under the collections manager, each with its four trinket prefabs; a
// trinket lying on the board; the prizes screen and its collections dialog, with a row for each collection (its name
// button, tier and counts) and the sell and upgrade buttons; and the dialog that leads to the shop when dozer dollars
// are short.
using UnityEngine;

public static partial class Scene
{
	// The coins a trinket of any collection sells for.
	private const int PRIZE_SELL_VALUE = 5;

	private static void prizes(GameObject machine, GameObject game)
	{
		// The dialog boxes made from code, such as the dozer dollar shop.
		system<Dialog>(game);

		CollectionsManager manager = game.GetComponentInChildren<CollectionsManager>();
		collection(manager, Prize.TRINKET_BEARS, Collection.LegacyIndexValue.Bears, BonusSystem.Type.Fake_Outline_1, "Bear");
		collection(manager, Prize.TRINKET_DICE, Collection.LegacyIndexValue.Dice, BonusSystem.Type.Coin_Trail_1, "Die");
		collection(manager, Prize.TRINKET_GEMS, Collection.LegacyIndexValue.Gems, BonusSystem.Type.Coin_Trail_2, "Gem");
		collection(manager, Prize.TRINKET_HEARTS, Collection.LegacyIndexValue.Hearts, BonusSystem.Type.Coin_Trail_3, "Heart");
		game.GetComponentInChildren<CollectionsManagerUI>().gameObject.AddComponent<CollectionDisplayList>();
		game.GetComponentInChildren<CollectionsManagerUI>().gameObject.tag = "CollectionsManagerUI";

		// A trinket lying on the board in front of the pusher (on a first start: later the saved board is loaded).
		Collection gems = manager.transform.Find(Prize.TRINKET_GEMS).GetComponent<Collection>();
		GameObject trinket = Object.Instantiate(gems.m_item_prefabs[3]);
		trinket.name = gems.m_item_prefabs[3].name;
		trinket.transform.SetParent(machine.transform, false);
		trinket.transform.localPosition = new Vector3(0f, 0.1f, 2f);

		// The prizes screen.
		GameObject screen = new GameObject("Prizes");
		screen.layer = MainScreen.NGUI_LAYER;
		screen.transform.SetParent(GameObject.Find("UI Root").transform, false);
		set(screen.AddComponent<ItemEntryScreenUI>(), "m_screen_type", ScreenType.Prize);

		// The dialog that tells of the missing dozer dollars, with its button to the dozer dollar shop.
		GameObject short_dialog = new GameObject("InsufficientDozerDollarsDialog");
		short_dialog.layer = MainScreen.NGUI_LAYER;
		short_dialog.AddComponent<UIPanel>();
		set(short_dialog.AddComponent<DialogBase>(), "m_name", short_dialog.name, "m_additional_prefabs", new GameObject[0], "m_additional_prefab_resource_ids", new ResourceManager.ResourceId[0]);
		ui_label(short_dialog, "Message", "Not enough dozer dollars");
		MainScreen.ui(short_dialog, "BuyDozerDollars").AddComponent<OnClickBuyDozerDollars>();

		// The collections dialog: the selected prize is sold, the selected collection's tier upgraded.
		GameObject dialog = new GameObject("CollectionsManagerDialog");
		dialog.layer = MainScreen.NGUI_LAYER;
		dialog.AddComponent<UIPanel>();
		dialog.AddComponent<UIPanelOnOffScript>();
		dialog.AddComponent<AnalyticsManager>();
		set(dialog.AddComponent<DialogBase>(), "m_name", dialog.name, "m_additional_prefabs", new GameObject[0], "m_additional_prefab_resource_ids", new ResourceManager.ResourceId[0]);
		dialog.tag = "CollectionsCallbackHolder";
		set(dialog.AddComponent<CollectionsManagerDialog>(), "m_collections_manager_serialized", manager);
		ui_label(dialog, "Title", "Prizes");
		Collection[] lines = manager.GetComponentsInChildren<Collection>();
		for (int i = 0; i < lines.Length; i++)
		{
			collection_row(dialog, lines[i].name, i);
		}
		set(ui_label(dialog, "SellButton", "Sell").AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "on_sell_button_clicked", "m_callback_object", dialog);
		GameObject upgrade = MainScreen.ui(dialog, "Upgrade");
		set(upgrade.AddComponent<OnClickUpgradePrizeTier>(), "m_insufficient_dozer_dollars_dialog_prefab", Runtime.make_prefab(short_dialog));
		set(ui_label(upgrade, "UpgradeButton", "Upgrade").AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "on_upgrade_button_clicked", "m_callback_object", dialog);

		DialogManager.PromptDialogPrefab prompt = new DialogManager.PromptDialogPrefab();
		prompt.prompt = PromptTypes.COLLECTION_MANAGER;
		prompt.dialog_prefab = Runtime.make_prefab(dialog);
		set(game.GetComponentInChildren<DialogManager>(), "m_prompt_dialog_prefabs", new DialogManager.PromptDialogPrefab[] { prompt });
	} // prizes()

	// A collection of four trinkets, with its display info and its row: the tier and the count of each trinket.
	private static void collection(CollectionsManager manager, string line, Collection.LegacyIndexValue legacy_index, BonusSystem.Type bonus_type, string prize_name)
	{
		GameObject go = child(manager.gameObject, line, Vector3.zero);
		set(go.AddComponent<CollectionDisplayInfo>(), "collection_name", line, "prize_name", prize_name, "sell_value", PRIZE_SELL_VALUE,
			"base_bonus_text", line + " bonus", "higher_tier_bonus_text", line + " bonus, doubled", "display_prefabs", new GameObject[0]);
		GameObject[] prefabs = new GameObject[Collection.COLLECTION_SIZE];
		for (int i = 0; i < prefabs.Length; i++)
		{
			prefabs[i] = Runtime.make_prefab(trinket(line, i));
			Resources.register(prefabs[i].name, prefabs[i]);
		}
		set(go.AddComponent<Collection>(), "m_item_prefabs", prefabs, "m_prize_line_type", line, "m_legacy_index", legacy_index,
			"m_bonus_type", bonus_type, "m_metric_name", line, "m_sell_value", PRIZE_SELL_VALUE);
		set(go.AddComponent<CollectionUI>(), "m_prize_line_name", line);
	} // collection()

	// A collection's row on the collections dialog: its name, a button that selects the collection; its tier and the
	// count of each trinket.
	private static void collection_row(GameObject dialog, string line, int index)
	{
		GameObject row = MainScreen.ui(dialog, line);
		set(ui_label(row, "Name", line).AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "on_prize_name_button_clicked", "m_callback_parameter", index, "m_callback_object", dialog);
		ui_value(row, "Tier", line + "_tier_level");
		for (int i = 0; i < Collection.COLLECTION_SIZE; i++)
		{
			ui_value(row, "Count" + (i + 1), line + "_" + (i + 1) + "_count");
		}
	} // collection_row()

	// A trinket: the prize line it counts in, its index there, a body and a collider. Its name marks it a collectable;
	// it is kept on the saved board, registered under its name.
	private static GameObject trinket(string line, int index)
	{
		GameObject go = new GameObject(line + (index + 1) + "_Collectable_PREFAB");
		go.tag = CollectionsManager.PRIZE_GAMEOBJECT_TAG;
		go.AddComponent<Rigidbody>();
		set(go.AddComponent<BoxCollider>(), "size", new Vector3(0.3f, 0.2f, 0.3f));
		set(go.AddComponent<Prize>(), "m_prize_line_type", line, "m_item_index", index, "PREFAB_COIN_BOUNCE_SFX", new AudioClip { name = "prize_bounce" });
		go.AddComponent<ItemCollectable>();
		go.AddComponent<ItemSaveable>();
		return go;
	} // trinket()

	// A label that shows the named int value of the registry above it.
	private static void ui_value(GameObject parent, string name, string named_value)
	{
		GameObject go = MainScreen.ui(parent, name);
		go.AddComponent<UILabel>();
		set(go.AddComponent<smart_value_to_display_specific_value>(), "m_named_value", named_value);
	} // ui_value()

	private static GameObject ui_label(GameObject parent, string name, string text)
	{
		GameObject go = MainScreen.ui(parent, name);
		go.AddComponent<UILabel>().text = text;
		return go;
	} // ui_label()
} // Scene
