// The bonus items: the premium powers of the machine that the bonus items manager sells (a bomb, a drill and a magnet
// that a purchase drops on the board), their prefabs, the slide-in offers of the drill and the magnet and the bonus
// item confirmation dialog with its buy and cancel buttons.
using UnityEngine;

public static partial class Scene
{
	private static void bonus_items(GameObject machine, GameObject game)
	{
		system<NGUIInputManager>(game);

		// The bomb: a board item that explodes when it hits something.
		GameObject bomb = new GameObject("ItemBomb");
		bomb.AddComponent<Rigidbody>();
		set(bomb.AddComponent<BoxCollider>(), "size", new Vector3(0.3f, 0.3f, 0.3f));
		bomb.AddComponent<ItemBomb>();

		// The premium powers on sale; a spawned item starts from the screen point of the drop zone.
		GameObject powers = child(machine, "PremiumPowers", Vector3.zero);
		GameObject spawn_point = child(machine, "BonusItemSpawnPoint", new Vector3(320f, 700f, 8f));
		set(machine.GetComponent<OriginalMachine>(), "m_available_premium_powers", new PremiumItem[]
		{
			premium_power(powers, "Bomb", bomb, spawn_point),
			premium_power(powers, DrillItemInterface.GROUP_ID, collectable("Drill_Collectable_PREFAB", DrillItemInterface.GROUP_ID), spawn_point),
			premium_power(powers, MagnetItemInterface.GROUP_ID, collectable("Magnet_Collectable_PREFAB", MagnetItemInterface.GROUP_ID), spawn_point),
		});

		// The confirmation dialog of a bonus item purchase, made by Dialog from its prefab.
		GameObject dialog = new GameObject("DialogBoxBuyAndGetScreen");
		dialog.layer = MainScreen.NGUI_LAYER;
		dialog.AddComponent<UIPanel>();
		GameObject header = child(dialog, "Header", Vector3.zero);
		header.layer = MainScreen.NGUI_LAYER;
		set(dialog.AddComponent<DialogBoxBuyAndGetScreen>(), "m_header_label", header.AddComponent<UILabel>());
		dialog_button(dialog, "Confirm", "Buy", "confirm");
		dialog_button(dialog, "Cancel", "Cancel", "cancel");
		Resources.register("DialogBoxBuyAndGetScreen", Runtime.make_prefab(dialog));

		// The slide-in offers: the item of the button's name, bought through its toast.
		foreach (BonusItemSlideInButton slide_in_button in game.GetComponentsInChildren<BonusItemSlideInButton>(true))
		{
			BonusItemConfirmationInfo info = new BonusItemConfirmationInfo();
			info.header_text = "Buy a " + slide_in_button.name + "?";
			info.amount_in_cents = 500;
			set(slide_in_button, "m_premium_item_identifier", slide_in_button.name, "m_identifier", slide_in_button.name, "m_confirmation_dialog_info", info, "m_hide_delay_seconds", 10f);
			set(slide_in_button.transform.Find("Toast").gameObject.AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "button_clicked", "m_callback_object", slide_in_button.gameObject);
		}
	} // bonus_items()

	// A premium power that a purchase spawns the item prefab of.
	private static PremiumItem premium_power(GameObject parent, string identifier, GameObject item, GameObject spawn_point)
	{
		return set(child(parent, identifier, Vector3.zero).AddComponent<BonusItemPrefabSpawner>(),
			"m_identifier", identifier, "m_item_prefab", Runtime.make_prefab(item), "m_spawn_point", spawn_point.transform,
			"m_num_items_to_spawn", 1, "m_spawn_force_multiplier", 1f, "m_spawn_interval", 0.5f,
			"m_initial_scale_factor", 0.5f, "m_final_scale_factor", 1f, "m_scale_duration", 0.5f);
	} // premium_power()

	// A board item that the front tray collects as a prize, of its group; it is kept on the saved board.
	private static GameObject collectable(string name, string group_id)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Rigidbody>();
		set(go.AddComponent<BoxCollider>(), "size", new Vector3(0.3f, 0.1f, 0.3f));
		go.AddComponent<ItemCollectable>().GroupId = group_id;
		go.AddComponent<ItemSaveable>();
		Resources.register(name, go);
		return go;
	} // collectable()

	private static void dialog_button(GameObject dialog, string name, string text, string function_name)
	{
		GameObject button = child(dialog, name, Vector3.zero);
		button.layer = MainScreen.NGUI_LAYER;
		button.AddComponent<UILabel>().text = text;
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = dialog;
		message.functionName = function_name;
	} // dialog_button()
} // Scene
