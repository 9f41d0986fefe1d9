/*
 * Components of the objects the FTUE tutorial copies onto the HUD: the billboard, the effect
 * player, the object set active on an event, the link button of the first modal and the
 * if-set-active marker.
 */
using UnityEngine;

// Turns its object to face the camera while keep_orientation is set.
public class VallaraBillboard : MonoBehaviour
{
	public bool keep_orientation = true;
	// Set when the billboard keeps the active state its object had when copied.
	public bool keep_game_object_state = true;

	//==========================================================================
	private void LateUpdate()
	{
		if (keep_orientation && Camera.main != null)
		{
			transform.rotation = Camera.main.transform.rotation;
		} // if

		return;
	} // LateUpdate()
} // VallaraBillboard

// Plays an effect under its effect parent, at its particle scale.
public class FXPlayerHelper : MonoBehaviour
{
	public Transform fx_parent;
	public float fx_scale = 1.0f;

	private GameObject m_fx_object;

	//==========================================================================
	// Puts the effect object under its base object.
	public void setupBase(GameObject fx_object, GameObject base_object)
	{
		m_fx_object = fx_object;
		if (m_fx_object != base_object)
		{
			m_fx_object.transform.parent = base_object.transform;
		} // if

		return;
	} // setupBase()

	//==========================================================================
	public void setParticleScale(float particle_scale)
	{
		fx_scale = particle_scale;
		fx_parent.localScale = new Vector3(particle_scale, particle_scale, particle_scale);

		return;
	} // setParticleScale()
} // FXPlayerHelper

// An object set active when its event comes; it starts in the state set for it.
public class SetActiveOnEvent : MonoBehaviour
{
	// Set when the object registers for its event by itself.
	public bool autoRegister = true;

	//==========================================================================
	// Starts the object in the active state of the given object.
	public void setStartActive(GameObject state_source)
	{
		gameObject.SetActive(state_source.activeSelf);

		return;
	} // setStartActive()
} // SetActiveOnEvent

// Marks the object (the coin shop button of a tutorial) that is shown only when set active.
public class ifSetActive : MonoBehaviour
{
} // ifSetActive

// The link button of the first FTUE modal dialog; clicking it closes the dialog.
public class LinkModal1Button : MonoBehaviour
{
	public bool ftue_modal_dialog_closed = false;

	[SerializeField] private GameObject m_modal_dialog;

	//==========================================================================
	public void OnClick()
	{
		ftue_modal_dialog_closed = true;
		m_modal_dialog.SetActive(false);

		return;
	} // OnClick()
} // LinkModal1Button
