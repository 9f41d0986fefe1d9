using System;
using UnityEngine;

public class Machine : MonoBehaviour
{
	[SerializeField] protected string m_bonus_buttons_loader_name;
	[SerializeField] protected PremiumItem[] m_available_premium_powers;

	public Action<Collider> on_gutter_collider_event;
	public Action<Collider> on_collect_collider_event;

	public virtual bool IsAutodropOn { get; set; }

	//===========================================================
	//
	//===========================================================
	public virtual void init(SmartValue<float> barrier_duration, BonusSystem bonus_system, CoinDropSystem coin_drop_system, BonusItemsManager bonus_items_manager, BonusItemSlideInButtonsManager bonus_item_button_manager)
	{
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
}
