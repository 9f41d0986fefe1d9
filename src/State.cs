/*
 * The game's state as the systems started by Main see it: the shared barrier duration, and the
 * current state, which is the screen being shown.
 */
using UnityEngine;

public class State : MonoBehaviour
{
	/// <summary>
	/// Seconds the coin barrier stays up once triggered; the bonus system updates it.
	/// </summary>
	public readonly SmartValue<float> barrier_trigger_duration = new SmartValue<float>("barrier_trigger_duration", 0.0f);

	//==========================================================================
	public ScreenType CurrentState
	{
		get { return Menus.CurrentScreen; }
	}

	//==========================================================================
	public void init(sGame s_game, Progression progression, ItemHandler item_handler, AnalyticsSamplerCoinDozer analytics_sampler)
	{
		return;
	} // init()
} // State
