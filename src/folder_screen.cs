/*
 * A screen of the game kept as the one instance of its class T: get_instance gives it, and show
 * brings it up and tells Menus that it is the screen now.
 */
using UnityEngine;

public abstract class folder_screen<T> : MonoBehaviour where T : folder_screen<T>
{
	private static T s_instance = null;

	[SerializeField] private ScreenType m_screen_type = ScreenType.Invalid;

	//==========================================================================
	protected virtual void Awake()
	{
		s_instance = (T)this;

		return;
	} // Awake()

	//==========================================================================
	public static T get_instance()
	{
		return s_instance;
	} // get_instance()

	//==========================================================================
	public void show()
	{
		gameObject.SetActive(true);
		if (m_screen_type != ScreenType.Invalid)
		{
			Menus.set_screen(m_screen_type, false);
		} // if

		return;
	} // show()
} // folder_screen
