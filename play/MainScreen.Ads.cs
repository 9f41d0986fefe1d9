// The in-house banners of the main screen: the menu manager's ad space filler, one banner for each app, and the
// banner count that hands them to the ad system, which rotates them as the screens change; the machine's bonus game.
using UnityEngine;

public static partial class MainScreen
{
	private static void ads(GameObject main)
	{
		GameObject filler = ui(main, "AdSpaceFiller");
		AdSystem.InternalAdType[] apps = { AdSystem.InternalAdType.HorseFrenzy, AdSystem.InternalAdType.FrogToss, AdSystem.InternalAdType.PrizeClaw };
		GameObject[] banners = new GameObject[apps.Length];
		NGUIMenuManager.AdSpaceFillerBanner[] fillers = new NGUIMenuManager.AdSpaceFillerBanner[apps.Length];
		for (int i = 0; i < apps.Length; i++)
		{
			banners[i] = ui(filler, apps[i].ToString());
			banners[i].AddComponent<UISprite>().spriteName = "banner_" + apps[i];
			banners[i].SetActive(false);
			fillers[i] = new NGUIMenuManager.AdSpaceFillerBanner();
			fillers[i].app_type = apps[i];
			fillers[i].banner = banners[i];
		}
		Scene.set(filler.AddComponent<NGUIMenuManager>(), "m_ad_space_filler_banners", fillers);
		Scene.set(filler.AddComponent<BannerCount>(), "m_internal_banners", banners);
		// The next banner shows on a screen change once this many seconds have passed since the last interstitial.
		Scene.set(Object.FindObjectOfType<AdSystem>(), "m_internal_banner_cycle_time", (PlatformInt)4);
		// The machine's bonus game, which says whether ads are off.
		OriginalMachine machine = Object.FindObjectOfType<OriginalMachine>();
		Scene.set(machine, "m_bonus_game", machine.gameObject.AddComponent<Bonus>());

		return;
	} // ads()
} // MainScreen
