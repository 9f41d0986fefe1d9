/*
 * The experiments the game's code asks about, each over its AbTestManager experiment: the player is
 * in the control group in case 0 and in the experiment otherwise.
 */
public static class ExperimentWrapper
{
	public class SlotsLeftSideAdvertising
	{
		//==========================================================================================

		public static bool is_in_control_group()
		{
			return AbTestManager.get_case(AbTestManager.Experiment.slots_left_side_advertising) == AbTestManager.CONTROL_CASE;
		} // is_in_control_group()
	} // SlotsLeftSideAdvertising

	public class LinkVerbiage
	{
		public readonly bool is_enabled;

		//==========================================================================================

		private LinkVerbiage(bool is_enabled)
		{
			this.is_enabled = is_enabled;

			return;
		} // LinkVerbiage()

		//==========================================================================================

		/// <summary>
		/// The experiment's values for this player: enabled outside the control group.
		/// </summary>
		public static LinkVerbiage get_current_experiment_values()
		{
			return new LinkVerbiage(AbTestManager.get_case(AbTestManager.Experiment.link_verbiage) != AbTestManager.CONTROL_CASE);
		} // get_current_experiment_values()
	} // LinkVerbiage

	public class NewScatterDesign
	{
		public static bool isInExperiment
		{
			get
			{
				return AbTestManager.get_case(AbTestManager.Experiment.new_scatter_design) != AbTestManager.CONTROL_CASE;
			}
		} // isInExperiment
	} // NewScatterDesign
} // ExperimentWrapper
