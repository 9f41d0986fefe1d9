using UnityEngine;

public class SceneLoadedDetection : MonoBehaviour
{
    /// <summary>
    /// Name of the scene that was loaded last; nothing sets it, so it stays empty.
    /// </summary>
    public static string s_loaded_scene = "";

    void Start()
    {
    }

    public void shut_down()
    {
    }
}
