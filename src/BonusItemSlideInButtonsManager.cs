/*
 * Holds the slide-in bonus buttons found under a named loader object and shows or hides them by
 * GameObject name. `load_bonus_buttons` must run first, since every other method walks the array
 * it fills and that array is null before then. The static events pass button presses, purchases
 * and cancellations on to outside listeners.
 */
using UnityEngine;

/* This class serves as the holder for slide in bonus item buttons (and a simple wrapper to allow easy loading of these buttons).
   Check out BonusItemConfirmationDialog.cs for more comments on adding new bonus items.*/

public class BonusItemSlideInButtonsManager : MonoBehaviour
{
	private BonusItemSlideInButton[] m_current_available_buttons;
	
	private ResourceLoader m_current_loader;
	
	// eventing
	static public event System.Action<string, bool> on_button_pressed_event = delegate {};
		
	static public event System.Action<string> on_purchase_made_event;
	
	static public event System.Action<string> on_confirmation_cancelled_event;

	public void load_bonus_buttons(string bonus_item_button_loader_name)
	{
		m_current_loader = GameObject.Find(string.Format("{0}", bonus_item_button_loader_name)).GetComponent<ResourceLoader>();
		// Passing true also collects inactive children, so buttons that are hidden when loading
		// still count.
		m_current_available_buttons = m_current_loader.transform.GetComponentsInChildren<BonusItemSlideInButton>(true);

		// On an empty result the empty array is kept, so later show and hide calls find nothing.
		if (m_current_available_buttons == null || m_current_available_buttons.Length == 0)
		{
			Debug.LogError("Cannot find any registered slide in buttons. Please check setup.");
			return;
		}

		// The buttons' presses, purchases and cancels are passed on to the outside listeners.
		foreach (BonusItemSlideInButton button in m_current_available_buttons)
		{
			button.on_button_pressed_event += bonus_button_pressed_listener;
			button.on_purchase_made_event += bonus_purchased_listener;
			button.on_confirmation_cancelled_event += confirmation_cancelled_listener;
		}
	}

	public void show_bonus_button(string button_name)
	{
		bool found = false;
		// Only the first button whose name matches is acted on. A missing name logs a warning
		// here, but the hide methods below ignore it.
		for (int i = 0; i < m_current_available_buttons.Length; ++i)
		{
			if (m_current_available_buttons[i].name == button_name)
			{
				m_current_available_buttons[i].display();
				found = true;
				break;
			}
		}

		if (!found)
		{
			Debug.LogWarning("Could not find button " + button_name);
		}
	}

	public void hide_bonus_button(string button_name)
	{
		for (int i = 0; i < m_current_available_buttons.Length; ++i)
		{
			if (m_current_available_buttons[i].name == button_name)
			{
				m_current_available_buttons[i].hide();
				break;
			}
		}
	}
	
	public void hide_bonus_button_immediate(string button_name)
	{
		for (int i = 0; i < m_current_available_buttons.Length; ++i)
		{
			if (m_current_available_buttons[i].name == button_name)
			{
				m_current_available_buttons[i].hide_immediate();
				break;
			}
		}
	}
	
	public void hide_all_bonus_buttons_immediate()
	{
		for (int i = 0; i < m_current_available_buttons.Length; ++i)
		{

			m_current_available_buttons[i].hide_immediate();
		}
	}

	private void bonus_button_pressed_listener(string button_name, bool confirmation_opened)
	{
		on_button_pressed_event(button_name, confirmation_opened);
	}

	private void bonus_purchased_listener(string button_name)
	{
		if (on_purchase_made_event != null)
		{
			on_purchase_made_event(button_name);
		}
	}

	private void confirmation_cancelled_listener(string button_name)
	{
		if (on_confirmation_cancelled_event != null)
		{
			on_confirmation_cancelled_event(button_name);
		}
	}
}
