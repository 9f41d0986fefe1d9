using UnityEngine;

public class DebugSystem : MonoBehaviour {
    private readonly EZData.Property<bool> _privateFPSCounterVisibleProperty =
        new EZData.Property<bool>("_privateFPSCounterVisibleProperty", false);
    public bool FPSCounterVisible { set { _privateFPSCounterVisibleProperty.SetValue(value); } }

    private readonly EZData.Property<int> _privateFPSCountProperty =
        new EZData.Property<int>("_privateFPSCountProperty", 0);
    public int FPSCount { set { _privateFPSCountProperty.SetValue(value); } }

    public Color FPSCounterColor { set { } }

    private float m_time_accumulator;
    private int m_frames;
    private float m_time_remaining;

    private const float FPS_UPDATE_INTERVAL = 0.5f;
    private const int ALERT_LOW_FPS = 10;
    private const int WARNING_LOW_FPS = 30;

    private void Start() {
    }

    #region Unity Methods
    private void Awake() {
    }

    private void Update() {
    }
    #endregion // Unity Methods
}
