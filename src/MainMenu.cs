/*
 * MainMenu: the main menu scene. It holds the test configuration of the device (tablet or not) and the
 * button telling the player they are in the top 1 percent of a tournament.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
	public class TestConfigs
	{
		public bool is_tablet = false;
	} // TestConfigs

	public static TestConfigs s_test_configs = new TestConfigs();
	public static TournamentTopPercentButton s_you_are_the_tournament_top_1_percent_button = null;

	[SerializeField] private TournamentTopPercentButton m_you_are_the_tournament_top_1_percent_button = null;

	//==========================================================================
	private void Awake()
	{
		MainMenu.s_you_are_the_tournament_top_1_percent_button = this.m_you_are_the_tournament_top_1_percent_button;

		return;
	} // Awake()
} // MainMenu

/*
 * TournamentTopPercentButton: the button shown while the player qualifies for the top 1 percent of a
 * tournament. is_qualified is set by the game; CheckQualification shows or hides the button to match.
 */
public class TournamentTopPercentButton : MonoBehaviour
{
	public bool is_qualified = false;

	//==========================================================================
	public void CheckQualification()
	{
		this.gameObject.SetActive(this.is_qualified);

		return;
	} // CheckQualification()
} // TournamentTopPercentButton
