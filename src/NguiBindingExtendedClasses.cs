/*
 * Two NData binding components that extend NguiBinding: one binds a GameObject value, the other
 * binds to a sprite using an inspector list of sprite names. Each keeps a Dictionary from Type to
 * Property, overrides Awake and UpdateBinding, and exposes a public OnChange.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using EZData;

/// <summary>
/// Abstraction of setting game object within a gameObejct of ngui binding
/// Overrides the getvalue() and SetValue from the basse class
/// NguiObjectBinding is based of an inbuilt class(Nguibidning)
/// </summary>
[Serializable]
[AddComponentMenu("NGUI/NData/Object Binding (DalraTec)")]
public class NguiObjectBindingGC : NguiBinding
{
    GameObject m_current_game_object = null;
    /// <summary>
    /// A multiplier of 1 leaves any value it scales unchanged, while 2 would double it; a value
    /// saved on the component overrides this default.
    /// </summary>
    [SerializeField] private float m_scale_multiplier = 1.0f;

    private readonly Dictionary<Type, Property> _properties = new Dictionary<Type, Property>();
    private bool m_visibility_enabled = true;
	
    /// <summary>
    /// A set-only property: callers can change visibility but cannot read it back.
    /// </summary>
    public bool ObjectVisible
    {
        set
        {
        }
    }

    /// <summary>
    /// reset m_current game object
    /// </summary>
    public override void Awake()
    {
    }

    /// <summary>
    /// N.B. Nguibiding class assumes data bound object
    /// having string values (inbuilt handling)
    /// 
    /// this custom implementation overrides the
    /// inbuilt NGUI methods (i.e. End(), UpdateBinding, SetValue)
    /// to support game object values
    /// It is also making sure that visibility 
    /// is correctly setup. (if NBinding was set to
    /// being invisible before the value was ready)
    /// </summary>
    public override void UpdateBinding()
    {
    }
    
    public void SetValue(GameObject newValue)
    {
    }
    public void OnChange()
    {
    }

    private void set_object_visibility()
    {
    }

    /// <summary>
    /// Unity calls OnDestroy once, when the component or its GameObject is destroyed, including
    /// when the scene unloads.
    /// </summary>
    private void OnDestroy()
    {
    }
}

/// <summary>
/// Abstraction of setting Nuga Ui Sprite
/// Overrides the getvalue() and SetValue from the basse class
/// NguiSpriteBindingSwitch is based of an inbuilt class(Nguibidning)
/// </summary>
[Serializable]
[AddComponentMenu("NGUI/NData/Sprite Binding Switch (GC)")]
public class NguiSpriteBindingSwitch : NguiBinding
{
    [SerializeField] string[] m_sprite_names = null;
    /// <summary>
    /// A public field, so Unity serializes it and shows it in the inspector without
    /// [SerializeField].
    /// </summary>
    public bool makePixelPerfect = true;

    private readonly Dictionary<Type, Property> _properties = new Dictionary<Type, Property>();
    private UISprite _UiSpriteReceiver;
	
    public override void Awake()
	{
    }
	
	/// <summary>
	/// Unity runs Start after every Awake in the scene has run and before the first Update.
	/// </summary>
	public override void Start()
	{
    }
    
    public override void UpdateBinding()
    {
    }
	
	public void OnChange()
	{
    }


}
