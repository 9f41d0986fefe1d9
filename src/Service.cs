/*
 * The game's service locator: a system registers itself as the service of a type, and code anywhere
 * gets it back by that type with Service.Get<T>().
 */
using System.Collections.Generic;

public static class Service
{
	private static readonly Dictionary<System.Type, object> s_services = new Dictionary<System.Type, object>();

	//==========================================================================================

	public static void Set<T>(T service) where T : class
	{
		s_services[typeof(T)] = service;

		return;
	} // Set()

	//==========================================================================================

	/// <summary>
	/// The service registered for T, or null when none is.
	/// </summary>
	public static T Get<T>() where T : class
	{
		object service;

		if (s_services.TryGetValue(typeof(T), out service))
		{
			return service as T;
		} // if

		return null;
	} // Get()
} // Service
