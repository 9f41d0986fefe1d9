/*
 * Picks one case of a weighted test for the player and keeps that case's index in player save data
 * under the test's key. An index that has already been saved is reused. Otherwise a new index is
 * chosen and saved: case 0 when the last-played time lies in the future or before a fixed cutoff,
 * and a weighted random pick in every other case. The default value and the metrics event name are
 * stored alongside the cases.
 */
using UnityEngine;
using System.Diagnostics;

public class MultivariativeTest<T>
{
	private VariativeCase<T>[] m_variative_cases;
	/// <summary>
	/// Null until a case is chosen. It stays null only when there are no saved index and no case
	/// array.
	/// </summary>
	private uint? m_selected_case_index;
	private T m_default_value;
	private string m_save_data_key;

	public MultivariativeTest(T default_value, string metrics_event_name, string save_data_key, VariativeCase<T>[] variative_cases, bool start_test = true)
	{
		this.m_default_value = default_value;
		this.m_variative_cases = variative_cases;
		this.MetricsEventName = metrics_event_name;
		this.m_save_data_key = save_data_key;

		if (start_test == true)
		{
			this.select_case();
		} // if

		return;
	} // MultivariativeTest()

	public string MetricsEventName
	{
		private set; get;
	} // MetricsEventName

	private void select_case()
	{
		if (SaveData.is_key_valid(this.m_save_data_key, SaveData.Context.Player) == true)
		{
			SaveData.RegisteredSetVariables variables;

			try
			{
				// A valid key whose saved set cannot be read is recreated with index 0, so that
				// player gets case 0.
				variables = SaveData.registered_get(this.m_save_data_key);
			} // try
			catch (SaveData.SaveDataException exception)
			{
				variables = SaveData.registered_set(this.m_save_data_key);
				variables.set_variable(SaveDataConstants.INDEX, 0, SaveDataConstants.VariableType.UInt);
			} // catch

			this.m_selected_case_index = (uint)variables.get_variable(SaveDataConstants.INDEX, SaveDataConstants.VariableType.UInt);
		} // if
		else
		{
			this.m_selected_case_index = null;
		} // if-else

		if (this.m_selected_case_index == null)
		{
			if (this.m_variative_cases == null)
			{
				return;
			} // if

			System.DateTime start_of_original_coin_dozer = new System.DateTime(2017, 12, 6);

			// Clock changes that put the last play in the future, and last plays before the
			// cutoff, both give case 0.
			if ((System.DateTime.Now - Session.LastPlayed).TotalDays < 0 ||
				(Session.LastPlayed - start_of_original_coin_dozer).TotalDays < 0)
			{
				this.m_selected_case_index = 0;
			} // if
			else
			{
				uint chance_sum = 0;
				int i;

				for (i = 0; i < this.m_variative_cases.Length; ++i)
				{
					this.validity_checks();
					// A case without a weight counts as 100. Weights of 50, none and 25 sum to
					// 175.
					uint weighted_chance = this.m_variative_cases[i].WeightedChance ?? 100;

					chance_sum += weighted_chance;
				} // for

				// With that sum of 175 and a roll of 120: case 0 fails, since 120 > 50, and the
				// roll drops to 70. Case 1 then takes it, since 70 ≤ 100.
				uint selected_chance = (uint)MathHelper.get_random_int(0, (int)chance_sum);

				// Very very unlikely for selected_case_index to be out of bounds, a valid AB case should still be selected
				for (i = 0; i < this.m_variative_cases.Length; ++i)
				{
					this.validity_checks();

					if (selected_chance <= (this.m_variative_cases[i].WeightedChance ?? 100))
					{
						this.m_selected_case_index = (uint)i;
						break;
					} // if

					selected_chance -= (this.m_variative_cases[i].WeightedChance ?? 100);
				} // for
			} // else

			if (this.m_selected_case_index == null)
			{
				// If no case takes the roll, the last case is chosen.
				this.m_selected_case_index = (uint)this.m_variative_cases.Length - 1;
			} // if

			this.save_case_index();
		} // if

		return;
	} // select_case()

	[Conditional("UNITY_EDITOR")]
	private void validity_checks()
	{
		return;
	} // validity_checks()

	private void save_case_index()
	{
		this.validity_checks();
		SaveData.RegisteredSetVariables variables = SaveData.registered_set(this.m_save_data_key);
		// The chosen index is written under the test's key, so later runs reuse it.
		variables.set_variable(SaveDataConstants.INDEX, this.m_selected_case_index.Value);

		return;
	} // save_case_index()
} // public class MultivariativeTest
