/*
 * Game time as the systems that time things read it.
 */
using UnityEngine;

public static class TimeManager
{
	/// <summary>
	/// A moment of game time.
	/// </summary>
	public struct GameTime
	{
		private readonly float m_time_in_seconds;

		public GameTime(float time_in_seconds)
		{
			m_time_in_seconds = time_in_seconds;
		} // GameTime()

		public float get_time_in_seconds()
		{
			return m_time_in_seconds;
		} // get_time_in_seconds()
	} // GameTime

	//==========================================================================================

	/// <summary>
	/// The game time now; the screen it is asked for shares the one game clock.
	/// </summary>
	public static GameTime current_time(ScreenType screen = ScreenType.Invalid)
	{
		return new GameTime(Time.time);
	} // current_time()
} // TimeManager
