/*
 * The view model of the main scene: its RootContext, given to the View's NguiRootContext in Awake,
 * is where the bindings' paths start (e.g. "ViewModel.progression.CurrentXP").
 */
using UnityEngine;
using System.Diagnostics;

/// <summary>
/// A binding context whose ViewModel property holds the MonoBehaviour passed to the constructor.
/// </summary>
public class RootContext : EZData.Context
{
    public RootContext(MonoBehaviour view_model) { ViewModel = view_model; }
    /// <summary>
    /// The private setter means only the constructor assigns it.
    /// </summary>
    public MonoBehaviour ViewModel { private set; get; }
}

/// <summary>
/// A scene component that creates the root binding context in Awake and hands it to its view; the
/// serialized fields reference the game systems.
/// </summary>
public class ViewModel : MonoBehaviour
{
    /// <summary>
    /// Null until Awake runs.
    /// </summary>
    public RootContext RootContext { private set; get; }

    // Properties from the view
    public NguiRootContext View;

    // My Logic
    [SerializeField] private AdSystem   adSystem            = null;
    /// <summary>
    /// Each reference stays null unless it is assigned in the inspector.
    /// </summary>
    [SerializeField] private DebugSystem debugSystem        = null;
    [SerializeField] private Menus      menus               = null;
    [SerializeField] private State      state               = null;
    [SerializeField] private sGame      sgame               = null;
    [SerializeField] private DisplayValueManager display_value_manager = null;
    [SerializeField] private DozerDollarManager dozer_dollar_manager = null;
    [SerializeField] private Progression progression        = null;
    [SerializeField] private Spawner    spawner             = null;
    [SerializeField] private ItemHandler m_item_handler     = null;
    [SerializeField] private TutorialPopup m_tutorial_popup = null;
    [SerializeField] private ItemHandlerUI m_item_handler_ui = null;
    [SerializeField] private CollectionsManager collectionsManager     = null;
    [SerializeField] private CollectionsManagerUI collectionsManagerUI = null;
    [SerializeField] private PuzzleManagerUI m_puzzle_manager_ui = null;
    [SerializeField] private CoinCountPromptBinding m_coin_count_prompt = null;
    [SerializeField] private StatusMessage statusMessage    = null;
    [SerializeField] private OptionsScreen optionsScreen    = null;
    [SerializeField] private GameCenterScript gameCenterScript = null;
    [SerializeField] private GCFacebook gcFacebook = null;
    [SerializeField] private ExitScreen exitScreen          = null;
    [SerializeField] private ProductSaleManager         m_product_sale_manager      = null;
    [SerializeField] private CoinDropSystem m_coin_drop_system = null;
    [SerializeField] private IAPHelper                  m_iap_helper                = null;
    [SerializeField] private RegenManagerUI             regen_manager_ui             = null;
    [SerializeField] private ShakeSystem m_shake_system = null;
    [SerializeField] private OriginalMachine m_original_machine = null;
    
    /// <summary>
    /// Awake runs before any Start in the scene, so the context exists before other components use
    /// it in their Start methods.
    /// </summary>
    void Awake() 
    {
        RootContext = new RootContext(this);
        // With no view assigned, the context is still created but nothing binds to it.
        if (View != null)
        {
            View.SetContext(RootContext);
        }
    }

    /// <summary>
    /// Editor-only: calls to this method are removed from player builds.
    /// </summary>
    [Conditional("UNITY_EDITOR")]
    private void validity_checks() 
    { 
    }
}
