/*
 * Binding attached to a UISprite. Its OnChange resizes the sprite from initialSize scaled by
 * fillAmount.
 */
using System.Collections.Generic;
using EZData;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Sprite Binding")]
public class NguiSpriteBinding : NguiBinding
{
    public bool makePixelPerfect = false;

    readonly Dictionary<System.Type, Property> _properties = new Dictionary<System.Type, Property>();
    UISprite _UiSpriteReceiver = null;

    override public void Awake()
    {
        base.Awake();
        _UiSpriteReceiver = GetComponent<UISprite>();
    }

    public override void Start()
    {
        if (_valueProperty == null)
            UpdateBinding(); // Kind of an hack. UpdateBinding at Start give chance to other objects to catch the context.

        base.Start();
    }

    override public void UpdateBinding()
    {
        base.UpdateBinding();
    }

    public void OnChange()
    {
        // For example, initialSize 200x40 with fillAmount 0.5 gives 100x20. Width is kept at least
        // 1, while height may reach 0.
        int spriteWidth = Mathf.Max(Mathf.FloorToInt(_UiSpriteReceiver.initialSize.x * _UiSpriteReceiver.fillAmount), 1);
        int spriteHeight = Mathf.FloorToInt(_UiSpriteReceiver.initialSize.y * _UiSpriteReceiver.fillAmount);
        _UiSpriteReceiver.SetDimensions(spriteWidth, spriteHeight);
    }
}
