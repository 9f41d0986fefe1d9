using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopupManager : MonoBehaviour
{
	// ============================================================================
	
	public enum PopupLocations
	{
		Center
	}

	[System.Serializable]
	public class PopupLocationData
	{
		public PopupLocations location;
		public Transform popup_target;
	}
	[SerializeField]
	private PopupLocationData[] m_popup_location_data;
	public event System.Action<Popup.PopupTypes> popup_complete_event;

	// ============================================================================

	private Stack<GameObject>[] m_popup_stacks;
	private GameObject[] m_current_popups;

	[SerializeField]
	private Popup[] m_popup_prefabs = new Popup[0];

	// ============================================================================

	public void Awake()
	{
		m_popup_stacks = new Stack<GameObject>[(int)PopupLocations.Center + 1];
		m_current_popups = new GameObject[(int)PopupLocations.Center + 1];

		foreach (PopupLocations loc in System.Enum.GetValues(typeof(PopupLocations)))
		{
			m_popup_stacks[(int)loc] = new Stack<GameObject>();
		}
	}

	/// <summary>
	/// If possible to set, only set one popup per location at a time.
	/// </summary>
	public void request_popup(bool override_current, ResourceManager.ResourceId popup_id, PopupLocations location)
	{
		Sound.instance.play_sfx_custom_volume(Sound.SoundFX.DialogPopup, 1.0f);
		
		GameObject popup = ResourceManager.load<GameObject>(popup_id);

		if (override_current)
		{
			display_popup(location, popup);

			return;
		}

		if (m_popup_stacks[(int)location].Count > 0 || (m_current_popups[(int)location] != null && m_current_popups[(int)location].activeSelf))
		{
			m_popup_stacks[(int)location].Push(popup);
		}
		else if (m_current_popups[(int)location] == null)
		{
			display_popup(location, popup);
		}
		else
		{
			UnityHelper.kill(m_current_popups[(int)location]);
			m_current_popups[(int)location] = null;
			
			display_popup(location, popup);
		}
	}

	// The popup prefab of the given kind, or null.
	public T get_popup_prefab<T>() where T : Popup
	{
		foreach (Popup popup_prefab in m_popup_prefabs)
		{
			T found = popup_prefab as T;
			if (found != null)
			{
				return found;
			}
		}

		return null;
	}

	// Shows the popup at once, in front of the one showing.
	public void activatePerfectDialog(ResourceManager.ResourceId popup_id)
	{
		request_popup(true, popup_id, PopupLocations.Center);
	}

	private void display_popup(PopupLocations location, GameObject popup)
	{
		// Retrieve the target from the SerializedProperty ...
		Transform popup_target = m_popup_location_data[(int)location].popup_target;

		// ... and instantiate the popup in that location
		GameObject popup_instance = Instantiate(popup) as GameObject;

		popup_instance.transform.parent = popup_target;
		popup_instance.transform.localPosition = new Vector3(0f, 0f, 0f);
		popup_instance.transform.localScale = new Vector3(1f, 1f, 1f);
		popup_instance.transform.localRotation = Quaternion.identity;
		TransformUtil.set_layer_recursively(popup_instance.transform, Layers.NGUI);

		// Adjust the location if scaled_dozer_camera is set
		var controller = TransformUtil.find_first_ancestor_with_component<CanvasController>(popup_instance.transform);

		if (controller != null)
		{
			var scaled_camera_controller = 
					TransformUtil.find_first_ancestor_with_component<ScaledCameraController>(controller.transform);

			if (scaled_camera_controller != null)
			{
				controller.scaled_camera = scaled_camera_controller.camera;
				controller.depth_level = (int)-scaled_camera_controller.gui_spacing;
			}
		}

		// Set up the popup to call popup_complete() when it deactivates.
		var popup_widget = popup_instance.GetComponent<Popup>();
		if (popup_widget != null)
		{
			popup_widget.popup_complete_event += popup_complete;
		}

		m_current_popups[(int)location] = popup_instance;
	}

	private void popup_complete(Popup.PopupTypes popup_type)
	{
		if (popup_complete_event != null)
		{
			popup_complete_event(popup_type);
		}

		// Get the location (search different popups) and display the next one
		for (int i = 0; i < m_current_popups.Length; i++)
		{
			if (m_current_popups[i] != null && !m_current_popups[i].activeSelf)
			{
				m_current_popups[i] = null;

				// Getting all locations
				foreach (PopupLocations loc in System.Enum.GetValues(typeof(PopupLocations)))
				{
					// Get the first popup in the stack that matches...
					if (m_popup_stacks[(int)loc].Count > 0)
					{
						// ... and display it
						display_popup(loc, m_popup_stacks[(int)loc].Pop());
					}
				}
			}
		}
	}
}
