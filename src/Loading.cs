/*
 * Drives the loading screen. On start, if WorldManager reports a new world day, it saves that flag
 * and the souvenirs-seen state and starts the welcome souvenir check; then it animates the loading
 * text with one to three dots for as long as the object stays active.
 */
using UnityEngine;
using System.Collections;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

public class Loading : MonoBehaviour
{	
	// -------------------------------------------------
	// const
	private const string LOADING_TEXT = "Loading";
	private const string LOADING_TEXT_APPENDIX = ".";
	
	private const int NUM_LOADING_APPENDIX = 3;
	private const float APPENDIX_WAIT_TIME = 0.1f;
	
	// -------------------------------------------------
	// cached reference
	[SerializeField] private TextMesh m_loading_text = null;
	
	// -------------------------------------------------
	// member variables
	[SerializeField] private string m_scene_to_load = GameSaveKeys.SCENE_MACH1;
	
	//===========================================================
	//
	//===========================================================
	private void Awake()
	{
		//##### DEBUG
		validity_checks();
	}
	//-----------------------------------------------------
	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_loading_text != null, "m_loading_text is null");
		
		Debug.Assert(!string.IsNullOrEmpty(m_scene_to_load), "m_scene_to_load undefined");
	}
	
	//===========================================================
	//
	//===========================================================
	private void Start()
	{
		// Inside this branch the flag is true, so the value saved is always true.
		if (WorldManager.is_new_world_day)
		{
			// S A V E	S E E N	N E W	S O U V E N I R S
			SaveLoad.save_bool(WorldManager.is_new_world_day, GameSaveKeys.Application, "world_manager", WorldSaveKeys.Collectible.new_world_day);
			
			StartCoroutine(WelcomeManager.welcomeManager_regen_and_check_souvenirs_logic());
			
			SaveLoad.save_bool(MoreManager.souvenirs_seen, GameSaveKeys.Application, "more_manager", MoreSaveKeys.souvenirs_seen);
		}
		
		StartCoroutine(loading_animation());
	}
	
	private IEnumerator loading_animation()
	{
		int num_loading_appendix = 0;

		while (true)
		{
			// string.Join over n + 2 null entries gives n + 1 separators: n of 0, 1 and 2 show
			// Loading., Loading.. and Loading...
			m_loading_text.text = LOADING_TEXT + string.Join(LOADING_TEXT_APPENDIX, new string[num_loading_appendix + 2]);
			
			++num_loading_appendix;
			// Wraps 0, 1, 2 back to 0, changing the text every 0.1 seconds.
			num_loading_appendix %= NUM_LOADING_APPENDIX;
			
			yield return new WaitForSeconds(APPENDIX_WAIT_TIME);
		}
	}
}
