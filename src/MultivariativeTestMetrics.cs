/*
 * Records A/B test participation. register_new_test_started builds a gameplay metric event with
 * the test and case names and passes it to listeners when metrics are enabled. When they are not,
 * it only logs. register_test keeps one case per test name in a static dictionary, and
 * output_all_tests_debug logs that dictionary as warnings.
 */
using System.Collections.Generic;
using UnityEngine;

public class MultivariativeTestMetrics
{
	private const string AB_CASE_SUBTYPE_1 = "ABTest";

	/// <summary>
	/// The empty starting delegate lets this event be raised without a null check.
	/// </summary>
	private static System.Action<MetricEventData> s_on_new_test_started_event = delegate {};
	private static Dictionary<string, string> s_multivariative_test_dictionary = null;

	public static event System.Action<MetricEventData> on_new_test_started_event
	{
		add
		{
			lock (typeof(MultivariativeTestMetrics))
			{
				MultivariativeTestMetrics.s_on_new_test_started_event += value;
			}
		}
		remove
		{
			lock (typeof(MultivariativeTestMetrics))
			{
				MultivariativeTestMetrics.s_on_new_test_started_event -= value;
			}
		}
	}

	public static void register_new_test_started(string multivariative_test_name, string case_name)
	{
		// The fixed first subtype marks the event as an A/B test. The second and third subtypes
		// carry the test name and the case name.
		MetricEventBuilder metric_event_builder = new MetricEventBuilder(MetricEvent.gameplay)
				.set_parameter(MetricParam.subtype_1, AB_CASE_SUBTYPE_1)
				.set_parameter(MetricParam.subtype_2, multivariative_test_name)
				.set_parameter(MetricParam.subtype_3, case_name);

		if (ApplicationConfig.enable_metrics == true)
		{
			MultivariativeTestMetrics.s_on_new_test_started_event(metric_event_builder.build());
		} // if
		else
		{
			Debug.Log("MultivariativeTestMetrics.register_new_test_started: " + multivariative_test_name + " ABCase: " + case_name);
		} // else

		return;
	} // register_new_test_started()

	public static void register_test(string multivariative_test_name, string case_name)
	{
		// The dictionary is created on the first registration.
		if (MultivariativeTestMetrics.s_multivariative_test_dictionary == null)
		{
			MultivariativeTestMetrics.s_multivariative_test_dictionary = new Dictionary<string, string>();
		} // if

		// A second registration under the same name logs an error and is ignored, so the first
		// case is kept.
		if (MultivariativeTestMetrics.s_multivariative_test_dictionary.ContainsKey(multivariative_test_name) == true)
		{
			Debug.LogError("Trying to register multivariative test with the same name, test was started twice");
			return;
		} // if

		MultivariativeTestMetrics.s_multivariative_test_dictionary.Add(multivariative_test_name, case_name);

		return;
	} // register_test()

	public static void output_all_tests_debug()
	{
		// A warning is logged both when nothing was registered and when the dictionary is empty.
		if (MultivariativeTestMetrics.s_multivariative_test_dictionary == null || MultivariativeTestMetrics.s_multivariative_test_dictionary.Count == 0)
		{
			Debug.LogWarning("There are no active multivariative tests");
			return;
		} // if

		foreach (KeyValuePair<string, string> pair in MultivariativeTestMetrics.s_multivariative_test_dictionary)
		{
			Debug.LogWarning("Multivariative test: " + pair.Key + ", Case: " + pair.Value);
		} // foreach

		return;
	} // output_all_tests_debug()
} // public class MultivariativeTestMetrics
