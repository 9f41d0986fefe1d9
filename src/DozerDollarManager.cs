/*
 * Holds the Dozer Dollar balance and the flag that unlocks the feature. The balance lives in
 * player settings and is copied into a static bindable property on every load or change. The flag
 * is saved under its own key through SaveLoad. load reads the flag and then the balance, and save
 * writes the flag and then the player data.
 */
using UnityEngine;
using System;

public class DozerDollarManager : Singleton<DozerDollarManager> {
    #region Constants

    public enum EarnType{
        InAppPurchase,
        PuzzleBoardReward,
        PuzzlePieceReward,
        Notification,
        PlayHaven,
        VersionPatch,
        DebugCheat,
        Gift
    }

    public enum SpendType {
        UnlockPuzzleBoard,
        SpawnPuzzlePiece,
        UnlockPrizeLineTier,
        ActivateBonusItem
    }

    public const int STARTING_DOZER_DOLLARS = 5;
    private const string DOZER_DOLLARS_UNLOCKED_SAVE_KEY = "DozerDollarsUnlocked";

    #endregion // Constants

    #region Public Events

    // Client event broadcast when unlocked via Epic Popup.
    public event Action on_dozer_dollars_unlocked_event = delegate{};

    #endregion // Public Events

    #region Properties

    // The player's dozer dollar balance, as the screen's labels bind it.
    private static readonly EZData.Property<int> _privateDozerDollarsProperty = new EZData.Property<int>();
    /// <summary>
    /// The setter is private, so the balance changes only through load and add_dozer_dollars.
    /// </summary>
    public static int DozerDollars { get { return _privateDozerDollarsProperty.Value; } private set { _privateDozerDollarsProperty.Value = value; } }

    #endregion // Properties

    #region Public Methods

    public void save() {
        save_dozer_dollar_locked();

        DebugDispatch.assert(PlayerDataManager.getSettings().shared_dozer_dollars != null, "amount is null");

        PlayerDataManager.save();
    }

    public void load() {
        load_dozer_dollars_feature_unlocked();

        DozerDollars = PlayerDataManager.getSettings().shared_dozer_dollars.value;
    }

    private void load_dozer_dollars_feature_unlocked() {
        PlayerSettings settings = PlayerDataManager.getSettings();

        // The current setting is passed as the fallback value.
        settings.dozer_dollars_unlocked = SaveLoad.get_bool(DOZER_DOLLARS_UNLOCKED_SAVE_KEY, settings.dozer_dollars_unlocked);
    }

    private void save_dozer_dollar_locked() {
        SaveLoad.set_bool(DOZER_DOLLARS_UNLOCKED_SAVE_KEY, PlayerDataManager.getSettings().dozer_dollars_unlocked);
    }

    // Key used to lock Dozer Dollar feature until player reaches some milestone.
    public void set_dozer_dollars_locked(bool is_locked) {
        PlayerSettings settings = PlayerDataManager.getSettings();

        // Locking always clears the flag, while unlocking fires the event only when the flag was
        // false.
        if (is_locked) {
            settings.dozer_dollars_unlocked = false;
        } else if (!settings.dozer_dollars_unlocked) {
            settings.dozer_dollars_unlocked = true;

            on_dozer_dollars_unlocked_event();
        }
    }

    public void spend_dozer_dollars(int cost, SpendType spend_type, string name_for_metrics) {
        // Any sign of cost becomes a withdrawal, so 10 and -10 both take away 10. The balance is
        // not checked here; the tier upgrade compares it with the cost first.
        add_dozer_dollars(-Mathf.Abs(cost), EarnType.PuzzleBoardReward, name_for_metrics);
    }

    public void add_dozer_dollars(int amount, EarnType earn_type, string name_for_metrics) {
        PlayerSettings settings = PlayerDataManager.getSettings();

        // The settings value changes first and the property copies it, so the two match.
        settings.shared_dozer_dollars.value += amount;
        DozerDollars = settings.shared_dozer_dollars.value;
    }
    #endregion // Public Methods
}
