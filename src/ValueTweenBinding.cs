using UnityEngine;

// Value Tween Binding (VTB) is a component that executes tweens on components
// dependant upon the value of a named ui setting (e.g. bool).
//
public class ValueTweenBinding : ValueBoolBinding
{
    private UITweener[] m_ui_tweener;
    
    protected override void trigger_binding(GameObject game_object, bool bool_value)
    {
    }

    public override void Awake()
    {        
        base.Awake();
        m_ui_tweener = GetComponentsInChildren<UITweener>();
        for (int ndx = 0; ndx < m_ui_tweener.Length; ++ndx)
        {
            m_ui_tweener[ndx].onFinished += on_tweener_finished;
        }
    }

    private void on_tweener_finished(UITweener tweener)
    {
    }
}
