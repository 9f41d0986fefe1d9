/*
 * Maps each ResourceId to a path under Resources and loads it from there. A path comes from
 * RESOURCE_NAMES when the id has an entry, and otherwise from the enum name. The instance
 * registered in Awake runs a coroutine that unloads unused assets one frame after a request; a
 * flag stops a second coroutine from starting while one is pending.
 */
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class ResourceManager : MonoBehaviour
{
    /// <summary>
    /// The most recent Awake sets this. Until then, unload requests are ignored.
    /// </summary>
    private static ResourceManager s_instance;

    private bool m_unload_unused_assets_coroutine_active;

    /// <summary>
    /// Checked first for each id. Ids with no entry fall back to their enum name.
    /// </summary>
    private static readonly System.Collections.Generic.Dictionary<ResourceId, string> RESOURCE_NAMES =
        new System.Collections.Generic.Dictionary<ResourceId, string>();

    private void Awake()
    {
        s_instance = this;
        validity_checks();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks()
    {
    }

    /// <summary>
    /// Several requests before the next frame collapse into one unload, because the flag stays set
    /// until the coroutine finishes.
    /// </summary>
    public static void unload_unused_assets_next_frame()
    {
        if (s_instance != null && s_instance.m_unload_unused_assets_coroutine_active == false)
        {
            s_instance.m_unload_unused_assets_coroutine_active = true;
            s_instance.StartCoroutine(s_instance.unload_unused_assets_coroutine());
        }
    }

    /// <summary>
    /// Waits one frame, unloads, and then clears the flag so that a later request starts a new
    /// coroutine.
    /// </summary>
    private System.Collections.IEnumerator unload_unused_assets_coroutine()
    {
        yield return null;
        Resources.UnloadUnusedAssets();
        m_unload_unused_assets_coroutine_active = false;
    }

    /// <summary>
    /// Loads every id except Invalid as a GameObject and discards the results.
    /// </summary>
    public static void load_all_resources_debug()
    {
        foreach (ResourceId resource_id in System.Enum.GetValues(typeof(ResourceId)))
        {
            if (resource_id != ResourceId.Invalid)
            {
                load<GameObject>(resource_id);
            }
        }
    }

    /// <summary>
    /// The path in Resources of the resource: its registered name, else the name of its id.
    /// </summary>
    public static string get_resource_path(ResourceId resource_id)
    {
        // For example, PuzzleUnlockedPopup with no entry gives the path "PuzzleUnlockedPopup".
        string resource_name;

        if (RESOURCE_NAMES.TryGetValue(resource_id, out resource_name))
        {
            return resource_name;
        }

        return resource_id.ToString();
    }

    public static T load<T>(ResourceId resource_id) where T : Object
    {
        // Resources.Load returns null when there is no asset of type T at that path.
        return Resources.Load<T>(get_resource_path(resource_id));
    }

    /// <summary>
    /// A loader for the resource.
    /// </summary>
    public static ResourceLoader get_resource(ResourceId resource_id)
    {
        // The template is null, so the loader has only the id set and falls back to loading by id.
        return new ResourceLoader(resource_id, null);
    }

    /// <summary>
    /// Every value is given explicitly, so adding a name doesn't renumber the others. Unity stores
    /// serialized enum fields, such as m_sub_board_resource_ids, by number, so changing a number
    /// retargets values already saved.
    /// </summary>
    public enum ResourceId
    {
        /// <summary>
        /// Used to mean no resource, for example by PuzzleManagerUI's waiting popup.
        /// load_all_resources_debug skips it.
        /// </summary>
        Invalid = 0,
        UIPrizePuzzleMenuBar =                      9001,
        UIPuzzleBoardFrame =                        9002,
        UIPuzzleMenuBar =                           9003,
        UIPuzzleCarnivalScrollBase =                9100,
        UIPuzzleCarnivalA =                         9200,
        UIPuzzleCarnivalB =                         9201,
        UIPuzzleCarnivalC =                         9202,
        UIPuzzleCoinDozer =                         9203,
        UIPuzzleFrogToss =                          9204,
        UIPuzzleHorseFrenzy =                       9205,
        UIPuzzlePaplinko =                          9206,
        UIPuzzlePrizeClaw =                         9207,
        UIPuzzleSongz =                             9208,
        UIPuzzleMoviez =                            9209,
        CommonBoyItem =                             10000,
        CommonGirlItem =                            10001,                
        CarnivalACarouselItem =                     10100,
        CarnivalAFerrisWheelItem =                  10101,
        CarnivalASwingRideItem =                    10102,
        CarnivalBBounceHouseItem =                  10200,
        CarnivalBBumperCarsItem =                   10201,
        CarnivalBGravitronItem =                    10202,
        CarnivalCTeaCupRideItem =                   10300,
        CarnivalCTrainItem =                        10301,                
        CoinDozerBearItem =                         20000,
        CoinDozerCrocodileItem =                    20001,
        CoinDozerDolphinItem =                      20002,
        CoinDozerFlamingoItem =                     20003,
        CoinDozerFrogItem =                         20004,
        CoinDozerMonkeyItem =                       20005,
        CoinDozerSnakeItem =                        20006,
        CoinDozerUnicornItem =                      20007,      
        FrogTossDuckItem =                          21000,
        FrogTossFrogItem =                          21001,
        FrogTossHammerItem =                        21002,
        FrogTossLadybugItem =                       21003,
        FrogTossLotusItem =                         21004,
        FrogTossOctopusItem =                       21005,
        FrogTossPigItem =                           21006,
        FrogTossSharkItem =                         21007,
        HorseFrenzyAlienItem =                      22000,
        HorseFrenzyCatItem =                        22001,
        HorseFrenzyDinosaurItem =                   22002,
        HorseFrenzyDollItem =                       22003,
        HorseFrenzyElephantItem =                   22004,
        HorseFrenzyLionItem =                       22005,
        HorseFrenzyManItem =                        22006,
        HorseFrenzyWoodenBallItem =                 22007,      
        PaplinkoBalloonItem =                       23000,
        PaplinkoGummyBearItem =                     23001,
        PaplinkoLadybugItem =                       23002,
        PaplinkoMouseItem =                         23003,
        PaplinkoPiggyItem =                         23004,
        PaplinkoPuppyItem =                         23005,
        PaplinkoSquirrelItem =                      23006,
        PaplinkoStarItem =                          23007,
        PrizeClawBearItem =                         24000,
        PrizeClawCandyItem =                        24001,
        PrizeClawClawItem =                         24002,
        PrizeClawDogItem =                          24003,
        PrizeClawFootballItem =                     24004,
        PrizeClawGlobeItem =                        24005,
        PrizeClawJoystickItem =                     24006,
        PrizeClawPillowItem =                       24007,
        SongzDrumSetItem =                          25000,
        SongzGuitarItem =                           25001,
        SongzKeyboardItem =                         25002,
        SongzMicrophoneItem =                       25003,
        SongzSaxophoneItem =                        25004,
        SongzStandUpBassItem =                      25005,
        SongzTromboneItem =                         25006,
        SongzTrumpetItem =                          25007,
        MoviezClapperItem=                          26000,
        MoviezDirectorsChairItem=                   26001,
        MoviezMegaPhoneItem=                        26002,
        MoviezMovieReelItem=                        26003,
        MoviezPopcornItem=                          26004,
        MoviezProjectorItem=                        26005,
        MoviezSpotlightItem=                        26006,
        MoviezStatuetteItem=                        26007,
        InfoScreen =                                30000,
        ExitScreen =                                30001,
        CoinShop =                                  30002,
        DozerDollarShop =                           30003,
        WelcomeScreen =                             30004,
        ResourceBar =                               30005,
        BonusItemsScreen =                          30010,
        CoinShopIPad =                              30014,
        CollectionScreen =                          30015,
        CollectionInfoBox =                         30016,
        CollectionInfoWidget =                      30017,
        CollectionManagerDialog =                   30018,
        BonusItemsDozerDialog =                     30019,
        BonusItemConfirmationDialog =               30020,
        StarterPack =                               30024,
        RidePieceSpawnedPopup =                     31001,
        PuzzleUnlockedPopup =                       31002,
        PuzzlePieceCollectedPopup =                 31017,
        PuzzleCompletedPopup =                      31018,
        DozerDollarsPopup =                         31019,
        PrizeBoxBonusDialogButton =                 32000,
        GiftCoinsBonusDialogButton =                32001,
        CoinWallsBonusDialogButton =                32002,
        CoinWallsConfirmationButton =               32100,
        GiantCoinConfirmationButton =               32101,
        PrizeBoxConfirmationButton =                32102,
        GiftCoinsConfirmationButton =               32103,
        CoinShowerConfirmationButton =              32104,
        FtueSection01Popup =                        32200,
        FtueSection02Popup =                        32201,
        FtueSection03Popup =                        32202,
        CoinShopSectionPopup =                      32203,
    }
}
