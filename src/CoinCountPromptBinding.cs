/*
 * Drives a coin-count prompt through an EZData bool that bound UI reads for visibility. activate
 * first clears and then sets the property, and a click or hardware back press clears the current
 * notice.
 */
using UnityEngine;

public class CoinCountPromptBinding : MonoBehaviour
{
	/// <summary>
	/// NData property read by the visibility binding; it is set only through Visible.
	/// </summary>
	private readonly EZData.Property<bool> _privateVisibleProperty = new EZData.Property<bool>();

	/// <summary>
	/// Set by the static init and shared by every instance.
	/// </summary>
	private static CoinDropSystem s_coin_drop_system = null;

	public bool Visible { set { this._privateVisibleProperty.SetValue(value); } }

	public static void init(CoinDropSystem coin_drop_system) {
        s_coin_drop_system = coin_drop_system;
	}

	public void activate() {
		// Clean up from any previous usage.
		this.deactivate();
		this.Visible = true;
	}

	public void deactivate() {
		this.Visible = false;
	}

	private void OnClick() {
		NoticeWidgetController.get_instance().clear_notice();
	}

	/// <summary>
	/// The hardware back button takes the same path as a click.
	/// </summary>
	public void hardware_back_button_up() {
		this.OnClick();
	}
}
