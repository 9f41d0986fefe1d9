/*
 * Configures and shows the bonus-item purchase confirmation: the header pair is backed by smart
 * values from a named-value registry, and the cost button is pulled from a resource pool and
 * parented under the dialog. `Awake` must run before `set_info` or `set_header`, because it
 * creates the smart values those methods write to. `set_info` subscribes to the shared purchase
 * event and `OnDestroy` unsubscribes. When the link-verbiage experiment is on, the first purchase
 * sends the player to the premium link and the lobby pet.
 */
using UnityEngine;

/* Example confirmation dialog, includes header text and a button. 
 * See BonusItemConfirmationInfo.cs for configuration information */
public class BonusItemConfirmationDialog : MonoBehaviour, INamedValueRegistry
{
	[SerializeField] private ResourceLoader m_button_loader;
	private BonusItemButton m_button;

	// smart values
	private SmartValue<string> m_header_text;
	private SmartValue<string> m_secondary_header_text;
	private SmartValue<bool> m_header_enabled;

	protected NamedValueRegistry m_named_values =  new NamedValueRegistry();
	private bool m_has_been_purchased = false;
	
	public event System.Action<string> on_purchase_made_event;
	
	public event System.Action<string> on_confirmation_cancelled_event;
	
	/// <summary>
	/// Stores the value, then adds an observer so any later change re-reads the server cost into
	/// the button, if one is loaded.
	/// </summary>
	void INamedValueRegistry.register_value(string name, NamedValue value_in)
	{
		m_named_values.register_value(name, value_in);
		
		value_in.add_observer(() =>
		{
			if (m_button != null)
			{
				m_button.set_cost_from_slot(Glb.bonus_item_from_server.name_cost);
			}
		});
	}
	
	void INamedValueRegistry.output_debug_info()
	{	
		m_named_values.output_debug_info();	
	}	

	NamedValue INamedValueRegistry.get_named_value(string name)
	{
		return m_named_values.get_named_value(name);
	}

	T INamedValueRegistry.get_named_value<T>(string name)
	{
		return m_named_values.get_named_value<T>(name);
	}
	
	void Awake()
	{
		//populate the smart vals
		m_secondary_header_text = m_named_values.GetSmartValue("bonus_item.confirm.secondary_title");
		m_header_text = m_named_values.GetSmartValue("bonus_item.confirm.title");
		// Immediate priority lets `set_button` use the pooled button as soon as
		// `LoadResourceFromPool` returns.
		m_button_loader.priority = ResourceSchedule.Priority.immediate; 
	}	

	
	public void set_info(BonusItemConfirmationInfo info)
	{
		set_header(info.header_text, info.secondary_header_text);
		set_button(info.button_id);	
		// Each call adds another subscription, and only one is removed in `OnDestroy`.
		Data.bonus_item_delegate_holder.on_purchase_made_event += bonus_item_purchased_listener;
	}
	
	public void set_header(string header, string secondary_header = "")
	{
		m_header_text.Value = header;
		m_secondary_header_text.Value = secondary_header;
		
		// An empty or null secondary header falls back to the localized default.
		if (string.IsNullOrEmpty(m_secondary_header_text.Value))
		{
			m_secondary_header_text.Value = Localization.Get("from_your_pet");
		}
	}

	public void set_button(ResourceManager.ResourceId id)
	{
		// The button is reparented to this dialog and placed at its origin, so it sits at the
		// dialog's position whatever pool object it came from.
		m_button = m_button_loader.LoadResourceFromPool(id).GetComponent<BonusItemButton>();
		m_button.transform.parent = transform;
		m_button.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		((INamedValueRegistry)m_button).register_value("cost", Glb.bonus_item_from_server.name_cost);
	}

	private void bonus_item_purchased_listener(string button_identifier)
	{
		ExperimentWrapper.LinkVerbiage exp = ExperimentWrapper.LinkVerbiage.get_current_experiment_values();
		if (exp.is_enabled)
		{
			// send users who purchased to VIP screen

			if (!m_has_been_purchased)
			{
				m_has_been_purchased = true; 
				
				Overlay.instance.top.show_premium_link();
				// Raises the shared cancellation event for the same button identifier before
				// opening the lobby pet screen.
				Data.bonus_item_delegate_holder.invoke_on_confirmation_cancelled_event(button_identifier); 

				MainLobby main_lobby = MainLobby.find_instance();
				if (main_lobby != null)
				{
					main_lobby.pet_click();
				}
				else
				{
					Debug.LogError("Cant find lobby instance");
				}
			}
		}
	}
	 
	private void OnDestroy()
	{	
		Data.bonus_item_delegate_holder.on_purchase_made_event -= bonus_item_purchased_listener;
	}
}
