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
        base.Awake();
        _UiSliderReceiver = GetComponent<UISlider>();
    }

    protected override void SetValue(double val)
    {
        _UiSliderReceiver.value = (float)(val);
    }
}
