using UnityEngine;
using EZDataDefines;

/// <summary>
/// Game Center Items are typically big coins.  They collect when the player flies into them, and are destroyed when dropped
/// centerstage.
/// </summary>
public class GameCenterItemHandler : MonoBehaviour
{
    private const string GAME_CENTER_REWARD_COLLECTED_MESSAGE = " GC Coins Collected";
    private const string GAME_CENTER_OBJ_COLLECTED_SAVE_KEY = "gc_obj_collected";
    private const float REWARD_MESSAGE_DURATION = 1.2f;
    private const float ACHIEVEMENT_UNLOCKED_DURATION_A = 2.0f;
    private const float ACHIEVEMENT_UNLOCKED_DURATION_B = 1.0f;

    private static readonly int[] GAME_CENTER_ACHIEVEMENT_LEVELS = null;

    public static bool GameCenterPopupActive
    {
        set
        {
            _privateGameCenterPopupActiveProperty.Value = value;
        }
    }

    static readonly EZData.Property<bool> _privateGameCenterPopupActiveProperty;

    private int m_game_center_objects_collected;
    private ItemHandler m_item_handler;

    public void init(ItemHandler item_handler)
    {
    }

    public void game_center_object_recieved()
    {
    }

    private void apply_coin_award(int amount)
    {
    }
}
