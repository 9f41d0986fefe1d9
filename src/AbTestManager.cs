/*
 * Places the player in a case of each A/B experiment: the case is drawn once, at random, on first
 * use, and kept in PlayerPrefs so it stays the same on later runs. Case 0 is the control group.
 * track_full_ab_test_data reports an experiment's case to MultivariativeTestMetrics, once a run.
 */
using System.Collections.Generic;
using UnityEngine;

public static class AbTestManager
{
	public enum Experiment
	{
		coin_sale,
		slots_left_side_advertising,
		link_verbiage,
		new_scatter_design,
		puzzle_carnival,
	} // Experiment

	public const int CONTROL_CASE = 0;
	private const int CASE_COUNT = 2;
	private const string CASE_SAVE_KEY_PREFIX = "AbTestManager::Case::";
	private static readonly string[] CASE_NAMES = { "control", "test" };

	private static readonly HashSet<Experiment> s_tracked_experiments = new HashSet<Experiment>();

	//==============================================================================================

	/// <summary>
	/// The player's case in the experiment, drawn and saved on first use.
	/// </summary>
	public static int get_case(Experiment experiment)
	{
		string save_key = CASE_SAVE_KEY_PREFIX + experiment;
		int ab_case = PlayerPrefs.GetInt(save_key, -1);

		if (ab_case < 0 || ab_case >= CASE_COUNT)
		{
			ab_case = Random.Range(0, CASE_COUNT);
			PlayerPrefs.SetInt(save_key, ab_case);
			MultivariativeTestMetrics.register_new_test_started(experiment.ToString(), CASE_NAMES[ab_case]);
		}

		return ab_case;
	} // get_case()

	//==============================================================================================

	/// <summary>
	/// Reports the experiment and the player's case to the test metrics; later calls in the same run
	/// do nothing.
	/// </summary>
	public static void track_full_ab_test_data(Experiment experiment)
	{
		if (s_tracked_experiments.Contains(experiment))
		{
			return;
		}
		s_tracked_experiments.Add(experiment);

		MultivariativeTestMetrics.register_test(experiment.ToString(), CASE_NAMES[get_case(experiment)]);

		return;
	} // track_full_ab_test_data()
} // AbTestManager
