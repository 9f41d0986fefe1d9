using UnityEngine;

public class SceneLoadedDetection : MonoBehaviour
{
    /// <summary>
    /// Name of the scene that was loaded last; the scene loading code sets it.
    /// </summary>
    public static string s_loaded_scene = "";

    void Start()
    {
    }

    public void shut_down()
    {
    }
}
