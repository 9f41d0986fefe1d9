using UnityEngine;

public class SceneLoadedDetection : MonoBehaviour
{
    void Start()
    {
    }

    public void shut_down()
    {
    }
}
