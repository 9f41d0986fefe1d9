/*
 * Moves a barrier wall up between two heights, holds it there for a set duration, then lowers it.
 * init stores the shared duration and sets the wall Inactive, and raise starts the Rising move.
 * Update then drives the states Rising, Active, Lowering and Inactive. While Active, Update counts
 * the duration down with Time.time and skips paused spans. It fires a warning event once when ten
 * seconds remain, only for durations over ten seconds, and calls lower at zero. A static count of
 * extra walls is shared by all walls and capped by destroy_walls_over_limit_dueto_level_down.
 */
using UnityEngine;

public class CoinWall : MonoBehaviour {
    #region Constants

    private const float WALL_MOVE_SPEED = 1.0f;
    private const float ACTIVATION_SOUND_DELAY = 0.5f;

    // Time from the being active to specify to send client event and dispatch audio cue.
    private const float WARNING_TIME_SECONDS = 10.0f;

    // Most extra walls the level-up bonuses can give.
    private const int MAX_EXTRA_WALLS = 2;

    #endregion // Constants

    #region Public Fields

    [SerializeField] private PlatformFloat m_active_position;
    [SerializeField] private PlatformFloat m_inactive_position;

    #endregion // Public Fields

    #region Private Fields

    private enum WallState {
        Rising,
        Lowering,
        Active,
        Inactive
    }

    private float m_last_frame_time;
    private bool m_paused_timer;
    private float m_remaining_time;
    private float m_normalized_time;
    private float m_transition_time;
    private float m_movement_distance;
    private WallState m_state;
    private SmartValue<float> m_barrier_duration;
    private Transform m_cached_transform;
    private bool m_warning_fired;

    private static int s_extra_wall_count = 0;

    #endregion // Private Fields

    #region Public Events

    // Client event broadcast when countdown before removal has maxed out.
    public event System.Action coin_wall_warning_time_event = delegate {};

    // Client event broadcast as wall move downward away when removed.
    public event System.Action coin_wall_lowering_event = delegate {};

    public event System.Action coin_walls_time_boosted_event = delegate {};

    #endregion // Public Events

    #region Unity Methods

    // Called first when creating script.
    private void Awake() {
        validity_checks();
    }

    [System.Diagnostics.Conditional("UNITY_EDITOR")]
    private void validity_checks() {
        DebugDispatch.assert(m_active_position != null, "m_active_position was NULL");
        DebugDispatch.assert(m_inactive_position != null, "m_inactive_position was NULL");
    }

    #endregion // Unity Methods

    #region Public Methods

    public void init(SmartValue<float> barrier_duration) {
        m_barrier_duration = barrier_duration;
        m_cached_transform = transform;
        m_state = WallState.Inactive;
    }

    public void shutdown() {
    }

    public void raise() {
        m_cached_transform.SetPosition(
            yConstant: m_inactive_position);

        // raise must run before lower, because Lowering reuses this distance and the rate computed
        // from it.
        m_movement_distance = m_active_position - m_inactive_position;

        // The rate is normalized progress per second: a distance of 0.5 gives 1.0 / 0.5 = 2, so
        // the move takes half a second.
        m_transition_time = WALL_MOVE_SPEED / m_movement_distance;

        m_normalized_time = 0.0f;

        m_remaining_time = m_barrier_duration.Value;

        m_last_frame_time = Time.time;

        m_state = WallState.Rising;

        m_warning_fired = false;
    }

    public void lower() {
        m_normalized_time = 0.0f;

        m_state = WallState.Lowering;

        coin_wall_lowering_event();
    }

    private void Update() {
        if (m_state == WallState.Active) {
            if (m_paused_timer == true) {
                // Keeping the last time current while paused means the paused span is never
                // subtracted once the timer resumes.
                m_last_frame_time = Time.time;
                return;
            }

            m_remaining_time -= (Time.time - m_last_frame_time);

            m_last_frame_time = Time.time;

            m_remaining_time = Mathf.Max(m_remaining_time, 0.0f);

            // Its time is up: the wall goes down.
            if (m_remaining_time <= 0.0f) {
                // lower switches the state to Lowering, so the countdown stops from the next
                // frame.
                lower();
            }

            if (m_warning_fired == false && // Avoid sending warning event multiple times in same level.
                m_remaining_time <= WARNING_TIME_SECONDS &&
                m_barrier_duration.Value > WARNING_TIME_SECONDS) {
                m_warning_fired = true;
                coin_wall_warning_time_event();
            }
        }

        // Move wall.
        if (m_state == WallState.Rising ||
            m_state == WallState.Lowering) {

            // Progress is clamped to 1 so the final frame lands exactly on the target height.
            m_normalized_time += Time.deltaTime * m_transition_time;
            m_normalized_time = Mathf.Min(m_normalized_time, 1.0f);

            int direction;
            WallState state;

            if (m_state == WallState.Rising) {
                direction = 1;
                state = WallState.Active;
            } else {
                direction = -1;
                state = WallState.Inactive;
            }

            // Rising gives y = active - (1 - t) * distance, moving from the inactive height at t =
            // 0 to the active one at t = 1. Lowering flips the sign from the inactive height:
            // distance 0.5 and t = 0.2 gives inactive + 0.4.
            float raise_amount = (1.0f - m_normalized_time) * m_movement_distance * direction;

            m_cached_transform.SetPosition(
                yConstant: (m_state == WallState.Rising) ? m_active_position : m_inactive_position,
                yAdd: -raise_amount);

            if (m_normalized_time >= 1.0f) {
                m_state = state;

                if (m_state == WallState.Active) {
                    // Play barrier's clank sound.
                    Sound.instance.play_sfx(Sound.SoundFX.Barriers, ACTIVATION_SOUND_DELAY);

                    // The countdown restarts from the full duration on arrival, so the time spent
                    // rising is not counted.
                    m_remaining_time = m_barrier_duration.Value;

                    m_last_frame_time = Time.time;
                }
            }
        }
    }

    public void pause_timer(bool on_off) {
        m_paused_timer = on_off;
    }

    // Each level-up bonus gives an extra wall.
    public static void add_extra_walls_by_level_up(int num_walls) {
        s_extra_wall_count += num_walls;
    }

    // Walls above the limit go.
    public static void destroy_walls_over_limit_dueto_level_down() {
        s_extra_wall_count = Mathf.Min(s_extra_wall_count, MAX_EXTRA_WALLS);
    }

    #endregion // Public Methods
}
