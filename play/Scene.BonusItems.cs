// The bonus items: the premium items the bonus items manager sells (a bomb that a purchase drops on the board), the
// bomb's prefab, the dialogs' host and the bonus item confirmation dialog with its buy and cancel buttons.
using UnityEngine;

public static partial class Scene
{
	private static void bonus_items(GameObject machine, GameObject game)
	{
		system<NGUIInputManager>(game);
		system<Dialog>(game);

		// The bomb: a board item that explodes when it hits something.
		GameObject bomb = new GameObject("ItemBomb");
		bomb.AddComponent<Rigidbody>();
		set(bomb.AddComponent<BoxCollider>(), "size", new Vector3(0.3f, 0.3f, 0.3f));
		bomb.AddComponent<ItemBomb>();

		// The premium items on sale, under the manager; a spawned item starts from the screen point of the drop zone.
		GameObject manager = game.GetComponentInChildren<BonusItemsManager>().gameObject;
		GameObject spawn_point = child(machine, "BonusItemSpawnPoint", new Vector3(320f, 700f, 8f));
		set(child(manager, "Bomb", Vector3.zero).AddComponent<BonusItemPrefabSpawner>(),
			"m_identifier", "Bomb", "m_item_prefab", Runtime.make_prefab(bomb), "m_spawn_point", spawn_point.transform,
			"m_num_items_to_spawn", 1, "m_spawn_force_multiplier", 1f, "m_spawn_interval", 0.5f,
			"m_initial_scale_factor", 0.5f, "m_final_scale_factor", 1f, "m_scale_duration", 0.5f);

		// The confirmation dialog of a bonus item purchase, made by Dialog from its prefab.
		GameObject dialog = new GameObject("DialogBoxBuyAndGetScreen");
		dialog.layer = MainScreen.NGUI_LAYER;
		dialog.AddComponent<UIPanel>();
		dialog.AddComponent<DialogBoxBuyAndGetScreen>();
		dialog_button(dialog, "Confirm", "Buy", "confirm");
		dialog_button(dialog, "Cancel", "Cancel", "cancel");
		Resources.register("DialogBoxBuyAndGetScreen", Runtime.make_prefab(dialog));

		foreach (BonusItemSlideInButton slide_in_button in game.GetComponentsInChildren<BonusItemSlideInButton>(true))
		{
			set(slide_in_button, "m_confirmation_dialog_info", new BonusItemConfirmationInfo());
		}
	} // bonus_items()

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
