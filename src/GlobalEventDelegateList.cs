/*
 * The game's event hub: GlobalEventDelegateList holds the game-wide events that objects listen to
 * (pause, resume, quit, new session, purchases...), and EventManager hands out its one instance.
 * Listeners add themselves with +=, the code that sees the event calls the matching fire_event_ method.
 */

public static class EventManager
{
	private static readonly GlobalEventDelegateList s_global_event_delegate_list = new GlobalEventDelegateList();

	//==========================================================================================

	public static GlobalEventDelegateList get_global_event_delegate_list()
	{
		return s_global_event_delegate_list;
	} // get_global_event_delegate_list()
} // EventManager

public class GlobalEventDelegateList
{
	/// <summary>
	/// Sent when the application is paused; true when the session ends with it.
	/// </summary>
	public event System.Action<bool> on_application_pause_event;

	/// <summary>
	/// Sent when the application resumes; true when a new session was started.
	/// </summary>
	public event System.Action<bool> on_application_resume_event;

	/// <summary>
	/// Sent when the application is quit.
	/// </summary>
	public event System.Action on_application_force_quit_event;

	/// <summary>
	/// Sent when a new play session starts.
	/// </summary>
	public event System.Action on_start_new_session_event;

	/// <summary>
	/// Sent once the SKU style of the build is set.
	/// </summary>
	public event System.Action on_sku_style_set_event;

	/// <summary>
	/// Sent when an in-app purchase went through.
	/// </summary>
	public event System.Action<IAPOffer> on_purchase_successful_event;

	/// <summary>
	/// Sent once the collectables on the playfield are loaded.
	/// </summary>
	public event System.Action on_collectables_on_field_loaded_event;

	/// <summary>
	/// Sent when Main has initialised, with the game speed it uses.
	/// </summary>
	public event System.Action<GameSpeed> on_main_init_event;

	/// <summary>
	/// Sent when the resources of a screen are loaded.
	/// </summary>
	public event System.Action<ScreenType, ResourceLoader> on_screen_resource_load_completed_event;

	//==========================================================================================

	public void fire_event_on_application_pause_event(bool session_ending)
	{
		if (this.on_application_pause_event != null)
		{
			this.on_application_pause_event(session_ending);
		} // if

		return;
	} // fire_event_on_application_pause_event()

	//==========================================================================================

	public void fire_event_on_application_resume_event(bool new_session_started)
	{
		if (this.on_application_resume_event != null)
		{
			this.on_application_resume_event(new_session_started);
		} // if

		return;
	} // fire_event_on_application_resume_event()

	//==========================================================================================

	public void fire_event_on_application_force_quit_event()
	{
		if (this.on_application_force_quit_event != null)
		{
			this.on_application_force_quit_event();
		} // if

		return;
	} // fire_event_on_application_force_quit_event()

	//==========================================================================================

	public void fire_event_on_start_new_session_event()
	{
		if (this.on_start_new_session_event != null)
		{
			this.on_start_new_session_event();
		} // if

		return;
	} // fire_event_on_start_new_session_event()

	//==========================================================================================

	public void fire_event_on_sku_style_set_event()
	{
		if (this.on_sku_style_set_event != null)
		{
			this.on_sku_style_set_event();
		} // if

		return;
	} // fire_event_on_sku_style_set_event()

	//==========================================================================================

	public void fire_event_on_purchase_successful_event(IAPOffer offer)
	{
		if (this.on_purchase_successful_event != null)
		{
			this.on_purchase_successful_event(offer);
		} // if

		return;
	} // fire_event_on_purchase_successful_event()

	//==========================================================================================

	public void fire_event_on_main_init_event(GameSpeed game_speed)
	{
		if (this.on_main_init_event != null)
		{
			this.on_main_init_event(game_speed);
		} // if

		return;
	} // fire_event_on_main_init_event()

	//==========================================================================================

	public void fire_event_on_screen_resource_load_completed_event(ScreenType screen_type, ResourceLoader resource_loader)
	{
		if (this.on_screen_resource_load_completed_event != null)
		{
			this.on_screen_resource_load_completed_event(screen_type, resource_loader);
		} // if

		return;
	} // fire_event_on_screen_resource_load_completed_event()
} // GlobalEventDelegateList
