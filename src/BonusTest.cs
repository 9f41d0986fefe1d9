/*
 * Gives a bonus test an identifier and a weight that starts at the serialized default and is
 * written to the player-prefs cache when the app pauses or quits.
 */
using UnityEngine;

public class BonusTest : MonoBehaviour
{
	[SerializeField] protected string m_identifier;
	[SerializeField] protected int m_default_weight;
	
	[SerializeField] protected ItemCollisionTracker[] m_item_colliders;
	
	private int m_weight;

	private static string s_base_save_key = null;
	
	public string Identifier
	{
		set { }
	}
	
	public int Weight
	{
		set { }
	}
	
	private void Awake()
	{
		// The weight starts at the default on each `Awake`, since `load` reads nothing.
		m_weight = m_default_weight;
	}
	
	// Save stuff
	void on_application_pause_listener(bool session_ending)
	{
		save();
	}
	
	void on_application_quit_listener()
	{
		save();
	}
	
	private void load()
	{
	}
	
	private void save()
	{
		PlayerPrefs.SetInt("HACK: " + s_base_save_key + "weight", m_weight);
	}
}
