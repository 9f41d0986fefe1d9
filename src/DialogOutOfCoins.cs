/*
 * Serves the out-of-coins dialog. Awake builds its callback and named-value registries, binds the
 * free and buy handlers to their names and subscribes to coin updates; OnDestroy removes that
 * subscription. The static references come from init and are shared by every instance. A positive
 * coin update closes the dialog, and so does the buy button, which then opens the sale dialog; the
 * free button offers coins instead. Closing notifies the DialogParamOnClose components below,
 * hides the panel and destroys the object.
 */
using System.Collections.Generic;
using UnityEngine;

public class DialogOutOfCoins : MonoBehaviour, IDialogCallbacks, ICallbackRegistry, INamedValueRegistry {
	private static DialogManager s_dialog_manager = null;
	private static OfferWallManager s_offerwall_manager;
	private static FlurryWrapper s_flurry_wrapper;

	private CallbackRegistry m_callbacks;
	private NamedValueRegistry m_named_values;
	
	private SmartValue<bool> m_are_offerwalls_active;
	private SmartValue<bool> m_are_offerwalls_and_sale_both_active;
	private SmartValue<bool> m_are_offerwalls_inactive_but_sale_active;
	
	void IDialogCallbacks.on_enable() {}
	void IDialogCallbacks.on_disable() {}
	void IDialogCallbacks.on_shown() {
		// Skips the refresh while a purchase or sale popup is being processed; buy_button_clicked
		// sets that flag before opening the sale dialog.
		if(!GameState.game.is_processing_iap_or_iap_sale_popup) {
			GameState.game.refresh_offerwall(null, "out of coins popup");
		}
	}

	void IDialogCallbacks.on_hidden() {}
	
	void ICallbackRegistry.register_callback(string name, CallbackRegistryDelegate callback) {
		m_callbacks.register_callback(name, callback);
	}

	void INamedValueRegistry.register_value(string name, NamedValue value_in) {
		m_named_values.register_value(name, value_in);
	}

	void INamedValueRegistry.output_debug_info() {
		m_named_values.output_debug_info();
	}

	bool ICallbackRegistry.call(string name, int index, GameObject game_object) {
		return m_callbacks.call(name, index, game_object);
	}

	NamedValue INamedValueRegistry.get_named_value(string name) {
		return m_named_values.get_named_value(name);
	}

	T INamedValueRegistry.get_named_value<T>(string name) {
		return m_named_values.get_named_value<T>(name);
	}

	void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list) {}
	void IDialogCallbacks.on_create() {}
	void IDialogCallbacks.on_destroy() {}
	void IDialogCallbacks.on_showing() {}
	void IDialogCallbacks.on_covering() {}
	void IDialogCallbacks.on_covered() {}
	void IDialogCallbacks.on_uncovering() {}
	void IDialogCallbacks.on_uncovered() {}
	void IDialogCallbacks.on_hiding() {}

	void Awake() {
		m_callbacks = new CallbackRegistry();
		m_named_values = new NamedValueRegistry();
		// These are the names a caller passes to ICallbackRegistry.call to reach the handlers.
		m_callbacks.register_callback("free_button_clicked", free_button_clicked);
		m_callbacks.register_callback("buy_button_clicked", buy_button_clicked);
		// Subscribed per instance and removed in OnDestroy, so a destroyed dialog stops receiving
		// coin updates.
		ItemHandler.on_coin_updated_event += on_coin_updated_listener;
	}

	void OnDestroy() {
		ItemHandler.on_coin_updated_event -= on_coin_updated_listener;
	}

	public static void init(DialogManager dialog_manager, OfferWallManager offerwall_manager, FlurryWrapper flurry_wrapper) {
		s_dialog_manager = dialog_manager;
		s_offerwall_manager = offerwall_manager;
		s_flurry_wrapper = flurry_wrapper;
	}

	/// <summary>
	/// browse through the sale
	/// </summary>
	/// <param name="old_sale">Old sale.</param>
	private void on_sale_active_listener(IIAPSale old_sale, IIAPSale new_sale) {
		// The sale reference is read before close_dialog. The sale dialog opens only if that sale
		// exists and still has time left.
		SmartValue<IIAPSale> iap_sale_to_jump_to = ((MainLobbyV2Scaled) WTSUIScaler.dialogMap[ScalableUiRule.MAIN_LOBBY]).iap_sale_to_jump_to;
		close_dialog();

		IIAPSale sale_to_jump_to = iap_sale_to_jump_to.Value;
		if (sale_to_jump_to != null && sale_to_jump_to.TimeLeft>0) {
			s_dialog_manager.open_dialog("dialog_iap_sale");
		}
	}

	private void on_coin_updated_listener(int new_amount, string description) {
		// Any positive amount closes the dialog, not only an increase. Zero or a negative amount
		// keeps it open.
		if (new_amount > 0) {
			close_dialog();
		}
	}
	
	private void free_button_clicked(int index, GameObject button) {
		fenmero.Hub.dispatchEvent ("OfferWallClicked",  "events", "OfferWall", "channel", "out_of_coins");
		// If the offerwall manager reports its first offer wall active, that dialog is shown.
		// Otherwise a video ad system, when present, tries the out-of-coins video, and without one
		// the out-of-coins offerwall is tried.
		if (s_offerwall_manager.get_pub_science_offerwall_active()) {
			s_offerwall_manager.show_pub_science_dialog ();
		} else {
			if (s_offerwall_manager.videoAdSystem) {
				s_offerwall_manager.videoAdSystem.try_show_video (VideoAdSystem.AdPlaceId.OUT_OF_COINS);
			} else {
				s_offerwall_manager.try_show_offerwall (VoyageOfferWallManager.VOYAGE_DISPLAY_TYPE.OUT_OF_COINS);			
			}
		}
	}
	
	private void buy_button_clicked(int index, GameObject button) {
		// Destroy inside close_dialog is deferred to the end of the frame, so the rest of this
		// handler still runs.
		close_dialog();
		if (s_flurry_wrapper != null) {
			Dictionary<string,string> parameters = new Dictionary<string,string>();
			Dictionary<string, string> slot_params = GameState.game.crossPromoSlotUtility.getSlotParameter(GameState.game.player_data.last_slot_played);
			
			s_flurry_wrapper.logEvent("BuyButtonClicked", true, parameters);
		}
		GameState.game.is_processing_iap_or_iap_sale_popup = true;
		s_dialog_manager.open_dialog("dialog_iap_sale");
	}

	private void close_dialog() {
		// Close handlers run first, while the object still exists. Alpha 0 then hides the panel
		// for the rest of the frame until Destroy removes the object.
		var close_handlers = GetComponentsInChildren<DialogParamOnClose>();
		foreach (var close_handler in close_handlers) {
			close_handler.on_close();
		}
		gameObject.GetComponent<UIPanel>().alpha = 0.0f;
		Destroy(gameObject);
	}
}
