/*
 * A free-spin round: how many retriggers it may still give, and whether one is waiting. instance
 * is the running round, set in Awake and cleared when it is destroyed. Unique is the kind of round
 * that opens with a trigger animation.
 */
using UnityEngine;

public class FreeSpinGame : MonoBehaviour
{
	public static FreeSpinGame instance = null;

	[SerializeField] protected int m_retriggers_remaining = 0;

	/// <summary>
	/// Nothing sets it, so it stays false.
	/// </summary>
	public bool retrigger_pending = false;

	//==============================================================================================

	protected virtual void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//==============================================================================================

	protected virtual void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}

		return;
	} // OnDestroy()

	//==============================================================================================

	public bool any_chance_of_retrigger()
	{
		return this.m_retriggers_remaining > 0;
	} // any_chance_of_retrigger()

	//==============================================================================================

	public bool check_for_retrigger()
	{
		return this.retrigger_pending;
	} // check_for_retrigger()
} // FreeSpinGame

public class Unique : FreeSpinGame
{
	/// <summary>
	/// Nothing sets it, so it stays false.
	/// </summary>
	public bool initial_trigger_animation_playing = false;

	//==============================================================================================

	public bool get_initial_trigger_animation_playing()
	{
		return this.initial_trigger_animation_playing;
	} // get_initial_trigger_animation_playing()
} // Unique
