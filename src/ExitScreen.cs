using UnityEngine;

public class ExitScreen : MonoBehaviour
{
	// Called by Button "Yes"
	public void on_yes_button_click()
	{
		if (Vortex.Instance != null)
		{
			Vortex.Instance.stop_playing();	
		}

		ExternalActivity.quit_app();
	}

	// Called by Button "More Games"
	public void on_more_games_button_click() {
		on_yes_button_click();

		AdSystem.show_more_games(AdSystem.MoreGamesPlacement.Exit);
	}
}
