// The tutorial and the prompts on the main screen: the notice widget with the prompts it shows (shake, why
// coin limit, coin count, game paused), the prompts' manager, and the first-time tutorial's sections, each a
// dialog of steps that a tap moves on, loaded by the tutorial popup on the item handler.
using System;
using System.Reflection;
using UnityEngine;

public static partial class MainScreen
{
	public static void tutorial(GameObject game)
	{
		GameObject main = GameObject.Find("UI Root/Main");

		// The notice widget: its text and its prompts, each cleared by a tap. It lies in front of the screen, over the
		// middle of the board, between the drop zone and the tutorial's steps.
		GameObject notice = ui(main, "Notice");
		notice.transform.localPosition = new Vector3(0f, 0.1f, -1f);
		UILabel notice_label = ui(notice, "Text").AddComponent<UILabel>();
		Scene.set(notice.AddComponent<NoticeWidgetController>(), "m_notice_label", notice_label);
		ShakePromptBinding shake_prompt = prompt<ShakePromptBinding>(notice, "ShakePrompt");
		GameObject jolt = ui(shake_prompt.gameObject, "jolt");
		jolt.AddComponent<UISprite>().spriteName = "shake_jolt";
		jolt.SetActive(false);
		Scene.set(shake_prompt, "m_next_shake_prompt", null);
		Scene.set(game.AddComponent<TutorialPromptManager>(),
			"m_coin_attack_prompt_new", prompt<GamePausedPromptBinding>(notice, "CoinAttackPrompt"),
			"m_coin_count_prompt_new", prompt<CoinCountPromptBinding>(notice, "CoinCountPrompt"),
			"m_double_triple_prompt_new", prompt<GamePausedPromptBinding>(notice, "DoubleTriplePrompt"),
			"m_try_tapping_prompt_new", prompt<GamePausedPromptBinding>(notice, "TryTappingPrompt"),
			"m_why_coin_limit_prompt_new", prompt<WhyCoinLimitPromptBinding>(notice, "WhyCoinLimitPrompt"),
			"m_small_shake_prompt", shake_prompt);

		// The first-time tutorial: three sections of steps, one a start until all are seen.
		GameObject sections = new GameObject("TutorialSections");
		sections.transform.SetParent(game.transform, false);
		ResourceLoader[] ftue = {
			section(sections, "TutorialSection1", "Welcome! Tap above the board to drop a coin.", "Coins pushed off the front into the tray are yours.", "Coins that fall off the sides are lost."),
			section(sections, "TutorialSection2", "Collect prizes to fill your collections."),
			section(sections, "TutorialSection3", "Complete a puzzle to unlock a new feature."),
		};

		// The prizes screen the tutorial popup opens to time its rewards.
		GameObject prizes = new GameObject("PuzzleAndPrizes");
		prizes.layer = NGUI_LAYER;
		prizes.AddComponent<UIPanel>();
		prizes.AddComponent<PuzzleAndPrizesDialog>();
		Scene.set(prizes.AddComponent<DialogBase>(), "m_name", "PuzzleAndPrizes", "m_additional_prefabs", new GameObject[0], "m_additional_prefab_resource_ids", new ResourceManager.ResourceId[0]);
		ResourceLoader prizes_loader = loader(sections, "PrizesScreenLoader", Runtime.make_prefab(prizes));

		Scene.set(game.GetComponentInChildren<TutorialPopup>(),
			"m_FTUE_tutorial_sections", ftue,
			"m_coin_shop_tutorials", new ResourceLoader[0],
			"m_additional_tutorial_gameobjects", new GameObject[0],
			"m_prizes_screen_resource_loader", prizes_loader);
		ui(game, "CommandCenterFTUE").AddComponent<CommandCenterFTUE>();
		fenmero.Hub.nguiControls = GameObject.Find("UI Root");

		return;
	} // tutorial()

	// A prompt among the notice's: its art and the collider a tap meets.
	private static T prompt<T>(GameObject notice, string name) where T : Component
	{
		GameObject go = ui(notice, name);
		go.AddComponent<UISprite>().spriteName = name;
		Scene.set(go.AddComponent<BoxCollider>(), "size", new Vector3(1f, 0.2f, 1f));
		return go.AddComponent<T>();
	} // prompt()

	// A loader of the prefab, on its own object under the parent.
	private static ResourceLoader loader(GameObject parent, string name, GameObject prefab)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return Scene.set(go.AddComponent<ResourceLoader>(), "m_or_prefab", prefab);
	} // loader()

	// A tutorial section: a dialog whose steps each show a text, hidden until the section shows it; a tap on
	// the section, in the lower middle of the screen, moves on. A step after the first waits for the player to
	// read it, the game paused.
	private static ResourceLoader section(GameObject parent, string name, params string[] steps)
	{
		GameObject dialog = ui(null, name);
		dialog.AddComponent<UIPanel>();
		Scene.set(dialog.AddComponent<BoxCollider>(), "center", new Vector3(0f, -0.4f, 0f), "size", new Vector3(1f, 0.2f, 1f));
		Scene.set(dialog.AddComponent<DialogBase>(), "m_name", "Tutorial", "m_is_tutorial", true, "m_additional_prefabs", new GameObject[0], "m_additional_prefab_resource_ids", new ResourceManager.ResourceId[0]);

		Type description_type = typeof(TutorialSection).GetNestedType("TutorialDescription", BindingFlags.NonPublic);
		Array descriptions = Array.CreateInstance(description_type, steps.Length);
		for (int i = 0; i < steps.Length; i++)
		{
			GameObject screen = ui(dialog, "Step" + (i + 1));
			screen.AddComponent<UILabel>().text = steps[i];
			screen.SetActive(false);
			descriptions.SetValue(Scene.set(Activator.CreateInstance(description_type), "m_tutorial_screen_object", screen, "m_close_after_change_to_screen", ScreenType.Invalid, "m_pause_while_active", i > 0), i);
		}
		Scene.set(dialog.AddComponent<TutorialSection>(),
			"m_tutorial_objects", descriptions,
			"m_common_objects", new GameObject[0],
			"m_non_ipad_objects", new GameObject[0],
			"m_ipad_objects", new GameObject[0]);

		return loader(parent, name + "Loader", Runtime.make_prefab(dialog));
	} // section()
} // MainScreen
