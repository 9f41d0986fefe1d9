/*
 * FeatureUnlockController: features activated for the current session only, each on one screen. A
 * feature is keyed by its unlock key and remembers the screen it is active on.
 */
using System.Collections.Generic;

public class FeatureUnlockController
{
	private class SessionFeature
	{
		public ScreenType screen;
		public bool also_on_other_screens;
	} // SessionFeature

	private Dictionary<string, SessionFeature> m_session_features = new Dictionary<string, SessionFeature>();

	//==========================================================================
	public void active_feature_this_session_for_this_screen_only(string feature_key, ScreenType screen, bool also_on_other_screens)
	{
		SessionFeature feature = new SessionFeature();
		feature.screen = screen;
		feature.also_on_other_screens = also_on_other_screens;

		this.m_session_features[feature_key] = feature;

		return;
	} // active_feature_this_session_for_this_screen_only()
} // FeatureUnlockController
