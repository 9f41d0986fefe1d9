using UnityEngine;

public class GameSpeed
{
    private static float s_game_speed;
    private const float DEFAULT_GAME_SPEED = 1.0f;

    public float Speed
    {
        set
        {
        }
    }

    public void init()
    {
    }

    public void resume_default_game_speed()
    {
    }

    private void init_game_speed_based_on_device()
    {
    }
}
