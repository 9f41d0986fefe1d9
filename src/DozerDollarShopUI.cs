using UnityEngine;
using System.Diagnostics;
using Debug = UnityEngine.Debug;

// Manages the darken background object for the interstitial
// Dozer Dollar shop UI that allows it to work with TouchScreenKeyboard.
public class DozerDollarShopUI : MonoBehaviour
{
	private static DozerDollarShopUI s_instance = null;
	private void Awake()
	{
		// If one already exists, destroy this new object.
		if(s_instance != null)
		{
			Destroy(this.gameObject);
			return;
		}

		s_instance = this;
		validity_checks();
	}

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		Debug.Assert(m_darken_background != null, "Null reference on DozerDollarShopUI.");
	}

	public static void set_background_dark(bool darken)
	{
	}

	[SerializeField] GameObject m_darken_background;
}
