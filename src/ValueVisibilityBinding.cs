using UnityEngine;

// Value Visibility Binding (VVB) is a component that toggles the visibility of other components
// dependant upon the value of a named ui setting (e.g. bool).
//
public class ValueVisibilityBinding : ValueBoolBinding
{    
    protected override void trigger_binding(GameObject game_object, bool is_visible)
    {
        apply_visibility(game_object, is_visible);
    }

    private void apply_visibility(GameObject game_object, bool is_visible)
    {
        foreach (UIWidget widget in game_object.GetComponentsInChildren<UIWidget>(true))
        {
            widget.enabled = is_visible;
        }
    }
}
