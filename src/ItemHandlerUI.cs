/*
 * A component exposing two UI flags, the out-of-coins effect and coin shop button particles, as
 * write-only static properties backed by EZData properties, so every instance shares them;
 * CoinDropSystem calls play_no_coins_effect when a tap finds no coin to drop.
 */
using UnityEngine;

public class ItemHandlerUI : MonoBehaviour
{
    private const float COINS_UPDATED_MESSAGE_DURATION = 5.0f;

    [SerializeField] private CoinDropLimiter m_coin_drop_limiter;

    public static bool OutOfCoinsEffectActive
    {
        set
        {
            _privateOutOfCoinsEffectActiveProperty.Value = value;
        }
    }

    private static readonly EZData.Property<bool> _privateOutOfCoinsEffectActiveProperty = new EZData.Property<bool>();

    public static bool CoinShopButtonParticlesActive
    {
        set
        {
            _privateCoinShopButtonParticlesActiveProperty.Value = value;
        }
    }

    private static readonly EZData.Property<bool> _privateCoinShopButtonParticlesActiveProperty = new EZData.Property<bool>();

    public void init(FlurryWrapper flurry_wrapper, Progression progression)
    {
        validity_checks();

        // Each call to init adds another subscription to this static event.
        ItemHandler.on_coin_updated_event += on_coins_updated_listener;
    }

    /// <summary>
    /// Calls are kept only when UNITY_EDITOR is defined.
    /// </summary>
    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    private void apply_coin_award(string message, int amount)
    {
    }

    private void on_coins_updated_listener(int amount, string description)
    {
    }

    public void play_no_coins_effect()
    {
    }
}
