using UnityEngine;

/// <summary>
/// System that handles building an earthquake effect for Layer 5 Coin Dozer pushers. Only trigger
/// when an earthquake is in progress so it saves on CPU when not in use.
/// </summary>
public partial class EarthquakeSystem : MonoBehaviour
{
	private const float MIN_Z_FOR_QUAKE = -2.1f;
	private const float MAX_Z_FOR_QUAKE = 0.3f;
	private const float EARTHQUAKE_PAUSE_BEFORE_COIN_SPAWN = 1.0f;
	private const float EARTHQUAKE_CONVERT_Z_DISTANCE_TO_DELAY = 0.15f;
	private const float EARTHQUAKE_TOP_LAYER_TY_THRESHOLD = 0.12f;

	private const float EARTHQUAKE_DURATION = 3.0f;
	private const float BAD_PERFORMANCE_FRAME_TIME = 1.0f / 20.0f;

	// The velocity an earthquake gives an item on the board: up, and toward the front edge (+z).
	private static readonly Vector3 EARTHQUAKE_VELOCITY = new Vector3(0.0f, 1.0f, 0.5f);

	[SerializeField] private Camera m_camera_to_shake;
	public CameraShake m_camera_shake_component;
	private Transform m_camera_transform;

	private Spawner m_spawner;
	private CollectionsManager m_collections_manager;
	private ItemStorage m_item_storage;

	public bool IsEarthquakeInProgress { private set; get; }

	static EarthquakeSystem()
	{
	}

	/// <summary>
	/// Initialize the class with communicative references.
	/// </summary>
	/// <param name="spawner">The spawner to add the Earthquake speed boost to.</param>
	/// <param name="item_storage">Reference to activate the Earthquake item and see if it's in use.</param>
	/// <param name="collections_manager">Reference to initialize the Earthquake item animator.</param>
	public void init(Spawner spawner, ItemStorage item_storage, CollectionsManager collections_manager)
	{
		m_spawner = spawner;
		m_collections_manager = collections_manager;
		m_item_storage = item_storage;

		apply_platform_specific_config();
	}

	/// <summary>
	/// Some platforms don't support certain features, so make those configs before running app.
	/// </summary>
	private void apply_platform_specific_config()
	{
#if UNITY_ANDROID
		// Disable shake effect for android since it's not supported well.
		if (m_camera_to_shake != null)
		{
			PostEffectShake pes = m_camera_to_shake.GetComponentInChildren<PostEffectShake>();

			if (pes != null)
			{
				pes.enabled = false;
			}
		}
#endif
	}

	/// <summary>
	/// Main method to run when "Earthquake" item is activated to simulate the effect.
	/// Starting/stopping is based on when item is in use/stopped through item storage class.
	/// </summary>
	public void do_earthquake_effect()
	{
		StartCoroutine(earthquake_simulation());
	}

	private void apply_earthquake_velocity(GameObject target)
	{
		Rigidbody target_rigidbody = target.GetComponent<Rigidbody>();
		if (target_rigidbody == null)
			return;

		target_rigidbody.AddForce(EARTHQUAKE_VELOCITY, ForceMode.VelocityChange);
	}

	/// <summary>
	/// Shakes the camera at the large shake level for the length of the earthquake.
	/// </summary>
	private System.Collections.IEnumerator earthquake_simulation()
	{
		IsEarthquakeInProgress = true;

		yield return new WaitForSeconds(EARTHQUAKE_PAUSE_BEFORE_COIN_SPAWN);

		if (!check_for_bad_performance())
		{
			m_camera_shake_component.current_shake_level = ShakeSystem.ShakeLevel.Large;
		}

		// Every coin on the board is kicked.
		foreach (Coin coin in m_spawner.AllCoinsReadIgnoreDelete)
		{
			apply_earthquake_velocity(coin.gameObject);
		}

		yield return new WaitForSeconds(EARTHQUAKE_DURATION);

		m_camera_shake_component.current_shake_level = ShakeSystem.ShakeLevel.None;
		IsEarthquakeInProgress = false;
	}

	/// <summary>
	/// True when the last frame took longer than a frame at 20 frames per second.
	/// </summary>
	public bool check_for_bad_performance()
	{
		return Time.deltaTime > BAD_PERFORMANCE_FRAME_TIME;
	}
}
