/*
 * Audience test of one kind of score: listeners of on_test_active_event hear the player's score
 * when the test becomes active for the player. One instance per score type, through Instance.
 */
using System;

public class AudienceTestManager<T>
{
	private static AudienceTestManager<T> s_instance = null;

	public event Action<T> on_test_active_event = delegate { };

	public static AudienceTestManager<T> Instance
	{
		get
		{
			if (s_instance == null)
			{
				s_instance = new AudienceTestManager<T>();
			} // if

			return s_instance;
		}
	}

	//==========================================================================

	// Makes the test active for the player with the given score.
	public void activate_test(T score)
	{
		this.on_test_active_event(score);

		return;
	} // activate_test()
} // AudienceTestManager
