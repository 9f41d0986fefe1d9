/*
 * Base class for a coin machine: it holds the stage identity, inventory storage, bonus game and
 * jukebox, wires premium powers and bonus buttons in init, and offers virtual hooks that do
 * nothing here for pause, walls, totals, tutorial, input and coin feedback. Its public collect and
 * gutter actions are how tray and gutter hits reach listeners such as ItemHandler. After each
 * credited coin, prevent_balls_from_jamming_logic nudges stuck coins out of the jam zone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Machine : MonoBehaviour
{
	[SerializeField] protected string m_bonus_buttons_loader_name;
	[SerializeField] protected PremiumItem[] m_available_premium_powers;
	[SerializeField] protected string m_stage_id;
	[SerializeField] protected int m_stage_no = 1;
	[SerializeField] protected ItemStorage m_inventory_item_storage;
	[SerializeField] protected MonoBehaviour m_bonus_game;
	[SerializeField] protected Jukebox m_jukebox;
	[SerializeField] protected Collider m_jam_zone;
	/// <summary>
	/// Seconds the jam check waits before looking at coins.
	/// </summary>
	[SerializeField] protected float m_jam_check_delay = 0.5f;
	/// <summary>
	/// Speed added along the jam zone's forward axis to each stuck coin.
	/// </summary>
	[SerializeField] protected float m_jam_nudge_speed = 0.5f;

	/// <summary>
	/// Coins slower than this inside the jam zone count as stuck.
	/// </summary>
	private const float JAMMED_SPEED = 0.01f;

	/// <summary>
	/// Queue.Enqueue adds at the back, so transforms come out in the order they were added.
	/// </summary>
	protected Queue<Transform> m_coin_dispenser_queue = new Queue<Transform>();

	/// <summary>
	/// Plain public delegate fields, not events, so other classes can both add handlers and invoke
	/// them, as ItemHandler's debug collect does; invoking one with no handler throws.
	/// </summary>
	public Action<Collider> on_gutter_collider_event;
	public Action<Collider> on_collect_collider_event;

	public virtual bool IsAutodropOn { get; set; }

	public string stage_id
	{
		get { return m_stage_id; }
	}

	public string stage_no_str
	{
		// Stage number as text, passed with stage_id to StagesManager.get_stage_reward by
		// ItemHandler.
		get { return m_stage_no.ToString(); }
	}

	//===========================================================
	//
	//===========================================================
	public virtual void init(SmartValue<float> barrier_duration, BonusSystem bonus_system, CoinDropSystem coin_drop_system, BonusItemsManager bonus_items_manager, BonusItemSlideInButtonsManager bonus_item_button_manager)
	{
		// The premium powers of this machine are the ones the bonus items manager sells
		bonus_items_manager.set_items(m_available_premium_powers);
		// The bonus items manager gets this machine's premium powers before the buttons are loaded
		// by loader name.
		bonus_item_button_manager.load_bonus_buttons(m_bonus_buttons_loader_name);
	}

	//===========================================================
	//
	//===========================================================
	public virtual void shutdown()
	{
	}

	//===========================================================
	//
	//===========================================================
	public virtual void pause(bool on_off)
	{
	}

	//===========================================================
	//
	//===========================================================
	public virtual void raise_walls()
	{
	}

	//===========================================================
	//
	//===========================================================
	public virtual void set_total_coins(int total_coins)
	{
	}

	//===========================================================
	//
	//===========================================================
	public virtual void set_tutorial_active(bool is_active)
	{
	}

	//===========================================================
	//
	//===========================================================
	public virtual void disable_input_entirely()
	{
	}

	//===========================================================
	//
	//===========================================================
	public virtual void coin_collected_feedback(Coin coin_script)
	{
	}

	//===========================================================
	// After a short wait, coins standing still in the jam zone get a push forward.
	//===========================================================
	public virtual IEnumerator prevent_balls_from_jamming_logic()
	{
		// The check runs once, after the delay; each credited coin starts its own run.
		yield return new WaitForSeconds(m_jam_check_delay);

		if (m_jam_zone != null)
		{
			Bounds jam_bounds = m_jam_zone.bounds;

			// Searches every Coin in the scene, keeping those whose position lies inside the jam
			// zone's world bounds.
			foreach (Coin coin in FindObjectsOfType<Coin>())
			{
				Rigidbody coin_body = coin.GetComponent<Rigidbody>();

				// Compares squared speeds to skip a square root: 0.01 squared is 0.0001, so a coin
				// moving 0.005 units per second counts as stuck.
				if (coin_body != null && jam_bounds.Contains(coin.transform.position) &&
					coin_body.velocity.sqrMagnitude < JAMMED_SPEED * JAMMED_SPEED)
				{
					// Adds to, rather than replaces, the coin's velocity.
					coin_body.velocity += m_jam_zone.transform.forward * m_jam_nudge_speed;
				}
			}
		}
	}

	//===========================================================
	// Coins waiting to be dispensed on the board, in order.
	//===========================================================
	public virtual void addCoinToDispenserQueue(Transform coin_transform)
	{
		m_coin_dispenser_queue.Enqueue(coin_transform);
	}

	//===========================================================
	//
	//===========================================================
	public ItemStorage getInventoryItemStorage()
	{
		return m_inventory_item_storage;
	}

	//===========================================================
	//
	//===========================================================
	public object get_bonus_game()
	{
		return m_bonus_game;
	}

	//===========================================================
	//
	//===========================================================
	public Jukebox get_jukebox()
	{
		return m_jukebox;
	}
}
