/*
 * Handles a bonus-item purchase button. Awake creates the callback and named-value registries and
 * registers the cost text and affordability values as cost and enabled; init and update_cost
 * format the price. A click always raises on_button_pressed_event, then attempts a purchase only
 * when the item is affordable and the player's propensity to buy is not HIGH. Active premium items
 * are bought at once, while others open a confirmation dialog that calls back into
 * purchase_bonus_item or the cancel listener. set_handlers must run before any click, since both
 * static managers are used without null checks.
 */
using UnityEngine;
using System;
using Wellezo.Core.Util;
using Wellezo.Zdk.Services.TuneBridge;

public class BonusItemButton : MonoBehaviour, ICallbackRegistry, INamedValueRegistry {
	protected static DialogManager s_dialog_manager = null;
	protected static BonusItemsManager s_bonus_items_manager;

	[SerializeField] protected string m_premium_item_identifier;
	[SerializeField] protected string m_identifier;
	[SerializeField] protected bool m_show_confirmation = false;
	/// <summary>
	/// Supplies amount_in_cents, prev_purchase_state and buy_and_get_offer; lottery items use the
	/// BonusItemConfirmationInfoLottery subtype.
	/// </summary>
	[SerializeField] protected BonusItemConfirmationInfo m_confirmation_dialog_info;
	
	protected SmartValue<string> m_cost_text;
	protected SmartValue<bool> m_item_affordable;
	protected CallbackRegistry m_callbacks;
	protected NamedValueRegistry m_named_values;

	public event Action<string, bool> on_button_pressed_event = delegate { }; // params: button identifier, purchase started
	public event Action<string> on_purchase_made_event = delegate { }; // param: button identifier
	public event Action<string> on_confirmation_cancelled_event = delegate { }; // param: button identifier
	
	/// <summary>
	/// The registries are created in Awake, so registering before Awake throws
	/// NullReferenceException.
	/// </summary>
	void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) {
        m_callbacks.register_callback(name, callback);
	}

	void INamedValueRegistry.register_value(string name, NamedValue value_in) {
		this.m_named_values.register_value(name, value_in);
	}

	void INamedValueRegistry.output_debug_info() {
		this.m_named_values.output_debug_info();
	}

	bool ICallbackRegistry.call(string name, int index, GameObject game_object) {
		return this.m_callbacks.call(name, index, game_object);
	}

	NamedValue INamedValueRegistry.get_named_value(string name) {
		return this.m_named_values.get_named_value(name);
	}

	T INamedValueRegistry.get_named_value<T>(string name) {
		return this.m_named_values.get_named_value<T>(name);
	}

	// Shows the cost that the server sent for the bonus item.
	public void set_cost_from_slot(SmartValue<string> cost_slot) {
		this.m_cost_text.Value = cost_slot.Value;
	}

	public virtual void init() {
		// amount_in_cents goes through Currency.get_amount and is formatted with commas;
		// update_cost repeats the same steps.
		string initialCoin = Localization.localizeNumber(new Currency(this.m_confirmation_dialog_info.amount_in_cents).get_amount());
		this.m_cost_text.Value = initialCoin;
		// The item is paid in dozer dollars.
		this.m_item_affordable.Value = DozerDollarManager.DozerDollars >= new Currency(this.m_confirmation_dialog_info.amount_in_cents).get_amount();
	}

	/// <summary>
	/// The casts below are needed because INamedValueRegistry is implemented explicitly; the names
	/// cost and enabled are what bindings look up.
	/// </summary>
	public virtual void Awake() {
		m_callbacks = new CallbackRegistry();
		m_named_values = new NamedValueRegistry();

		this.m_cost_text = new SmartValue<string>();
		StringNamedValue cost = new StringNamedValue(this.m_cost_text);

		this.m_item_affordable = new SmartValue<bool>();
		BooleanNamedValue enabled = new BooleanNamedValue(this.m_item_affordable);

		( (INamedValueRegistry) this ).register_value("cost", cost);
		( (INamedValueRegistry) this ).register_value("enabled", enabled);
		( (ICallbackRegistry) this ).register_callback("button_clicked", this.button_clicked);
	}

	/// <summary>
	/// Puts purchase_already_in_progress back to the saved state, skipped when SlotsPlayer.instance
	/// is null.
	/// </summary>
	protected virtual void OnDestroy() {
		if (SlotsPlayer.instance != null) {
			// Restore previous state when destroyed
			SlotsPlayer.instance.purchase_already_in_progress = this.m_confirmation_dialog_info.prev_purchase_state;
		}
	}

	public static void set_handlers(DialogManager dialog_manager, BonusItemsManager bonus_items_manager) {
		s_dialog_manager = dialog_manager;
		s_bonus_items_manager = bonus_items_manager;
	}

	protected virtual void update_cost() {
		string format_commas = Localization.localizeNumber(new Currency(m_confirmation_dialog_info.amount_in_cents).get_amount());
		m_cost_text.Value = format_commas;
	}

	/// <summary>
	/// Button hit callback Do any checks here for being clicked and hook up to the
	/// Button Handler
	/// </summary>
	/// <param name="index">index of the button used with the
	/// ButtonHandler<see cref="ButtonHandler.PushButtonByIndex(int)"/> function
	/// </param>
	/// <param name="button">
	/// A <see cref="GameObject"/> being the actual button instance
	/// </param>
	public void button_clicked(int index, GameObject button) {
		// A disabled component ignores clicks completely, without even raising the pressed event.
		if (this.enabled) {
			this.on_button_pressed_event(this.m_identifier, true); // always broadcast this event since some currency purchases do not call the native Unity In-App Purchase code.

			// Gotta check to see if we can afford this
			if (this.m_item_affordable.Value == true
				&& SlotsPlayer.instance.get_propensity_to_buy() != SlotsPlayer.PropensityToBuy.HIGH) {

				this.handle_purchase_attempt();
			}
		}
	}

	private void handle_purchase_attempt() {
		// Active premium items skip the confirmation dialog.
		if (s_bonus_items_manager.is_premium_item_active(this.m_premium_item_identifier)) {
			this.purchase_bonus_item();
		} else {
			BonusItemConfirmationScreenData screen_data = new BonusItemConfirmationScreenData(
                this.m_confirmation_dialog_info,
                this.purchase_bonus_item,
				this.m_identifier,
				this.on_confirmation_cancelled_listener);

			// Call the method to get the correct Awardables for the current BonusItem.
			if (this.m_confirmation_dialog_info.buy_and_get_offer) {
				// Only buy-and-get offers attach award lists to the confirmation screen.
				screen_data.award_list = s_dialog_manager.get_awardables_for_bonus_item(this.m_identifier);
			}

			Dialog.instance.G2U_CreateDialog<DialogBoxBuyAndGetScreen>(screen_data, this.gameObject);
		} 
	}

	private void purchase_bonus_item() {
		// Lottery items show the reward message and buy through the bonus items manager with a
		// null callback, so bonus_item_purchased_listener is not reached on this path.
		if (this.m_confirmation_dialog_info is BonusItemConfirmationInfoLottery) {
			BonusItemConfirmationInfoLottery lottery_info = (BonusItemConfirmationInfoLottery)this.m_confirmation_dialog_info;
			Dialog.instance.G2U_CreateDialog<DialogBoxAdvertiserRewardMessage>(
				new AdvertiserRewardMessageDialogBoxScreenData(null, true, Localization.localizeNumber(lottery_info.amount_in_cents), Localization.Get("lottery")));
			s_bonus_items_manager.purchase_bonus_item(this.m_identifier, null);
		} else {
			// Other items go through the dialog manager, which reports success to
			// bonus_item_purchased_listener.
			s_dialog_manager.purchase_button_pressed(
				m_confirmation_dialog_info.amount_in_cents,
				m_identifier,
				Localization.localizeNumber(m_confirmation_dialog_info.amount_in_cents),
				this.bonus_item_purchased_listener);
		}
	}
	
	private void bonus_item_purchased_listener(string button_identifier) {
		if (this.m_confirmation_dialog_info is BonusItemConfirmationInfoLottery) {
			Localytics.TagEvent("LOTTERY_LOW_TICKET_CLICKED");
		}
		
		// A second pressed event, now with false, follows the purchase, and then
		// on_purchase_made_event fires with the identifier from the callback.
		this.on_button_pressed_event(this.m_identifier, false);
		this.on_purchase_made_event(button_identifier);
	}
	
	private void on_confirmation_cancelled_listener(string button_identifier) {
		this.on_confirmation_cancelled_event(button_identifier);
	}
}
