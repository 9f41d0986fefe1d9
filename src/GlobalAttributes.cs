/*
 * Shared constants: the Unity layer indices the game uses, and ScreenType, which names each screen
 * or dialog.
 */
using UnityEngine;

public static class Layers 
{
    /// <summary>
    /// These are layer indices, not masks; a LayerMask needs 1 &lt;&lt; value, e.g. POPUPS gives 1
    /// &lt;&lt; 10 = 1024.
    /// </summary>
    public const int DEFAULT       = 0;
    public const int TRANSPARENT_FX = 1;
    public const int IGNORE_RAYCAST = 2;
    public const int WATER         = 4;
    public const int ITEM_BOMB_EXPLOSION = 8;
    public const int NGUI          = 9;
    public const int POPUPS        = 10;
};

public enum ScreenType
{
    /// <summary>
    /// Invalid is 0, the default value of the enum, and every real screen counts up from 1 in
    /// declaration order.
    /// </summary>
    Invalid = 0,
    Main,
    Puzzle,
    Prize,
    Welcome,
    CoinShop,
    Menu,
    Info,
    Quit,
    DozerDollarShop,
    MoreGames,
    Dialog,
    DialogSettings,
    DialogAbout,
    DialogBadHardwareLockout,
    DialogSpecialGiftReceivedNoBias,
    DialogSpecialGiftReceivedSmallBias,
    DialogSpecialGiftReceivedMediumBias,
    DialogSpecialGiftReceivedLargeBias,
    Profile,
    InGame,
    Select,
    init,
    loading,
    SLOTS,
    FREE_SPIN,
    POST_SPIN,
    COLLECTIONS,
    PRIZES,
    STORE,
    MINIGAME,
    LEADERBOARD,
    QUEST_EVENT_MAIN,
    QUEST_EVENT_COLLECTIONS,
    QUEST_EVENT_PRIZES,
    QUEST_EVENT_STORE,
    QUEST_EVENT_SLOTS,
};
