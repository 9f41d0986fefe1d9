/*
 * Audience test of one kind of score: the event on_test_active_event for the listeners of the
 * test. One instance per score type, through Instance.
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
} // AudienceTestManager
