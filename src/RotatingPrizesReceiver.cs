/// <summary>
/// A component with a per-frame Update; Unity constructs it, so its constructor must not call Unity
/// APIs.
/// </summary>
public class RotatingPrizesReceiver : UnityEngine.MonoBehaviour
{
	public RotatingPrizesReceiver()
    {
    }

    private void Update()
    {
    }
}
