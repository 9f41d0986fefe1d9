/*
 * Drives a UISlider's value from the bounded numeric binding, converting the double to float. A
 * UISlider is required on this GameObject.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Slider Binding")]
public class NguiSliderBinding : NguiPollingCustomBoundsNumericBinding
{
    UISlider _UiSliderReceiver;

    override public void Awake()
    {
        _UiSliderReceiver = GetComponent<UISlider>();
        base.Awake();
    }

    protected override double GetValue()
    {
        return _UiSliderReceiver.value;
    }

    protected override void SetValue(double val)
    {
        _UiSliderReceiver.value = (float)(val);
    }
}
