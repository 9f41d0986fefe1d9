/*
 * Measures the frame rate and publishes it to a bindable FPS count every half second of game time.
 */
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
        m_time_remaining = FPS_UPDATE_INTERVAL;
    }

    #region Unity Methods
    private void Awake() {
    }

    // The frames of each interval over the game time they took.
    private void Update() {
        m_time_accumulator += Time.deltaTime;
        ++m_frames;
        m_time_remaining -= Time.deltaTime;

        // Overshoot past the interval is dropped, since the next interval starts from the full 0.5
        // seconds.
        if (m_time_remaining <= 0.0f) {
            // Frames are divided by their summed frame time, so 30 frames in 0.5 seconds gives 60;
            // the sums then restart.
            FPSCount = Mathf.RoundToInt(m_frames / m_time_accumulator);
            m_time_accumulator = 0.0f;
            m_frames = 0;
            m_time_remaining = FPS_UPDATE_INTERVAL;
        }
    }
    #endregion // Unity Methods
}
