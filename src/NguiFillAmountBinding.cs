/*
 * Shows the bound number as a UIFilledSprite's fill amount. The sprite is refreshed every frame
 * from GetNumericValue and also whenever a bounded value is applied.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/FillAmout Binding")]
public class NguiFillAmountBinding : NguiCustomBoundsNumericBinding
{
    float _prevValue;
    UIFilledSprite _UiFilledSpriteReceiver = null;

    override public void Awake()
    {
        _UiFilledSpriteReceiver = GetComponent<UIFilledSprite>();
        base.Awake();
    }

    void Update()
    {
        _UiFilledSpriteReceiver.fillAmount = (float)GetNumericValue();
    }

    override protected void ApplyNewCustomBoundsValue(double val)
    {
        _UiFilledSpriteReceiver.fillAmount = (float)val;
    }
}
