using UnityEngine;

public class GameSpeed
{
    private static float s_game_speed;
    private const float DEFAULT_GAME_SPEED = 1.0f;

    public enum SpeedLevel { Normal, Fast, Ultra }

    // Time-outs of the game speed: each one named, with the points it waits for and the time it
    // ends, until deleted through the TO_AddResult it was added with.
    public class TimeOutGetter
    {
        private class TimeOut
        {
            public uint points_required;
            public float end_time;
        }

        private readonly System.Collections.Generic.Dictionary<string, TimeOut> m_time_outs = new System.Collections.Generic.Dictionary<string, TimeOut>();

        // Points of the last payout
        public uint m_last_payout = 0;

        public float PermanentGameSpeed { get; private set; }

        public TimeOutGetter()
        {
            PermanentGameSpeed = DEFAULT_GAME_SPEED;
        }

        public TO_AddResult addTimePlusOverride(uint points_required, int transition_seconds, string name)
        {
            TimeOut time_out = new TimeOut();
            time_out.points_required = points_required;
            time_out.end_time = Time.realtimeSinceStartup + transition_seconds;

            m_time_outs[name] = time_out;

            return new TO_AddResult(() => m_time_outs.Remove(name));
        }

        public void setPermanentGameSpeed(float game_speed)
        {
            PermanentGameSpeed = game_speed;
            Time.timeScale = game_speed;
        }
    }

    public readonly TimeOutGetter m_TO_getter = new TimeOutGetter();

    private float m_game_speed_max = DEFAULT_GAME_SPEED;

    public SpeedLevel current_speed_level { get; set; }

    public GameSpeed(float game_speed_max)
    {
        m_game_speed_max = game_speed_max;
        current_speed_level = SpeedLevel.Normal;
    }

    // Stops the game time until the default game speed is resumed.
    public void pause()
    {
        Time.timeScale = 0.0f;
    }

    public float Speed
    {
        set
        {
            s_game_speed = Mathf.Min(value, m_game_speed_max);
            Time.timeScale = s_game_speed;
        }
    }

    public void init()
    {
        init_game_speed_based_on_device();
    }

    public void resume_default_game_speed()
    {
        Speed = DEFAULT_GAME_SPEED;
    }

    // The device's configuration caps the speed: the game starts at the default speed within that cap.
    private void init_game_speed_based_on_device()
    {
        Speed = DEFAULT_GAME_SPEED;
    }
}
