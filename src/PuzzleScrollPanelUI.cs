/*
 * Queues a "+" entry showing a collected piece's reward on a child scrolling panel. The static
 * init, called from PuzzleManagerUI.init, stores the managers shared by all instances. All of the
 * IDialogCallbacks members do nothing. The INamedValueRegistry members pass through to
 * m_named_values.
 */
using System.Collections.Generic;
using UnityEngine;
using EZData;

/// <summary>
/// Makes Unity add a ScrollingPanel to this object. The listener, however, uses the ScrollingPanel
/// on a child object.
/// </summary>
[RequireComponent(typeof(ScrollingPanel))]
public class PuzzleScrollPanelUI : MonoBehaviour, IDialogCallbacks, INamedValueRegistry
{
    /// <summary>
    /// Set by init and shared by every instance.
    /// </summary>
    private static PuzzleManager s_puzzle_manager = null;
    private static PuzzleManagerUI s_puzzle_manager_ui;

    private NamedValueRegistry m_named_values;

    private ScrollingPanel m_scrolling_panel;

    void IDialogCallbacks.on_create() { }
    void IDialogCallbacks.on_destroy()
    { }
    void IDialogCallbacks.on_enable()
    { }

    void INamedValueRegistry.register_value(string name, NamedValue value_in)
    {
        m_named_values.register_value(name, value_in);
    }

    NamedValue INamedValueRegistry.get_named_value(string name)
    {
        return m_named_values.get_named_value(name);
    }

    T INamedValueRegistry.get_named_value<T>(string name)
    {
        return m_named_values.get_named_value<T>(name);
    }

    void INamedValueRegistry.output_debug_info()
    {
        m_named_values.output_debug_info();
    }

    void IDialogCallbacks.on_parameters(Dictionary<DialogParamType, object> param_list)
    { }

    void IDialogCallbacks.on_disable()
    { }
    void IDialogCallbacks.on_showing()
    { }
    void IDialogCallbacks.on_shown()
    { }
    void IDialogCallbacks.on_covering()
    { }
    void IDialogCallbacks.on_covered()
    { }
    void IDialogCallbacks.on_uncovering()
    { }
    void IDialogCallbacks.on_uncovered()
    { }

    void IDialogCallbacks.on_hiding()
    { }
    void IDialogCallbacks.on_hidden()
    { }

    public static void init(PuzzleManager puzzle_manager, PuzzleManagerUI puzzle_manager_ui)
    {
        s_puzzle_manager = puzzle_manager;
        s_puzzle_manager_ui = puzzle_manager_ui;
    }
    
    private void Update()
    {
    }

    /// <summary>
    /// The board lookup only decides whether to go on: a piece whose board the manager doesn't know
    /// is skipped. The child named "ResourceBarPuzzleCollectionUI" must exist and have a
    /// ScrollingPanel. For example, a piece with reward 50 queues one entry with value 50 and
    /// operation "+".
    /// </summary>
    private void piece_collected_scrolling_listener(PuzzlePiece piece)
    {
        PuzzleBoard board;
        if (s_puzzle_manager.get_puzzle_board(piece.Board, out board))
        {
            GameObject scroll_panel;
            scroll_panel = UnityHelper.get_child(this.gameObject, "ResourceBarPuzzleCollectionUI");

            ScrollingPanel panel = scroll_panel.GetComponent<ScrollingPanel>();

            SmartValue<int> sv = new SmartValue<int>("value", piece.Reward);

            List<ScrollingPanel.ScrollingPanelValue> list = new List<ScrollingPanel.ScrollingPanelValue>();

            ScrollingPanel.ScrollingPanelValue val = new ScrollingPanel.ScrollingPanelValue();
            // A separate registry for each entry, with no owner, so that each queued entry keeps
            // its own value and operation.
            val.named_values = new NamedValueRegistry(null);
            val.named_values.register_value("value", sv);
            val.named_values.register_value("operation", new SmartValue<string>(default_value: "+"));
            // Also registers this component's named values under the class-name naming rule, with
            // the class name clipped.
            val.named_values.register_value(this, NamedValueRegistry.NameCreationRules.NVR_COMPONENT_NAMING_WITH_CLASS_NAME | NamedValueRegistry.NameCreationRules.NVR_CLIP_CLASS_NAME);

            list.Add(val);

            panel.enqueue_objects(list);
        }
    }
}
