/*
 * The out-of-coins screen on iOS that offers a PlayHaven interstitial; the placement it is given is
 * a live data key naming the PlayHaven placement.
 */
public class IosPlayHavenInterstitialNoCoinsScreenView
{
	//==============================================================================================

	public void display_playhaven_content(string placement)
	{
		AdSystem.show_playhaven_content(Data.liveData.getString(placement));

		return;
	} // display_playhaven_content()
} // IosPlayHavenInterstitialNoCoinsScreenView
