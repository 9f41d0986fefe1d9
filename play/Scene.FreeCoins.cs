// Free coins: the offer wall screen, the rewarded video system and the ad spaces' handler beside the analytics'
// ad wrapper, and the out of coins dialog's free button.
using System.Reflection;
using UnityEngine;

public static partial class Scene
{
	private static void free_coins(GameObject machine, GameObject game)
	{
		system<VideoAdSystem>(game);
		game.GetComponentInChildren<FlurryWrapper>().gameObject.AddComponent<FlurryWrapperCallbackHandler>();

		// The free coins screen on the NGUI root; it hides itself until the free coins button shows it.
		GameObject screen = new GameObject("OfferWallScreen");
		screen.layer = MainScreen.NGUI_LAYER;
		screen.transform.SetParent(GameObject.Find("UI Root").transform, false);
		screen.AddComponent<UIPanel>();
		screen.AddComponent<OfferWallScreenUI>();

		// The free button of the out of coins dialog calls the dialog's free_button_clicked.
		GameObject dialog = (GameObject)typeof(CoinDropSystem).GetField("m_out_of_coins_dialog_prefab", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(game.GetComponentInChildren<CoinDropSystem>());
		GameObject free = new GameObject("Free");
		free.layer = MainScreen.NGUI_LAYER;
		free.AddComponent<UILabel>().text = "Free";
		set(free.AddComponent<OnClickUseCallbackRegistry>(), "m_callback_name", "free_button_clicked", "m_callback_object", dialog);
		Runtime.make_prefab(free).transform.SetParent(dialog.transform, false);
	} // free_coins()
} // Scene
