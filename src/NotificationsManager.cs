/*
 * Scene component of the local notifications. Whether to ask the player for push notifications
 * on the next run is kept in the player prefs under
 * SHOULD_PROMPT_FOR_PUSH_NOTIFICATIONS_ON_NEXT_RUN_PLAYER_PREF_KEY.
 */
using UnityEngine;

public class NotificationsManager : MonoBehaviour
{
	public const string SHOULD_PROMPT_FOR_PUSH_NOTIFICATIONS_ON_NEXT_RUN_PLAYER_PREF_KEY = "Notifications.ShouldPromptForPushOnNextRun";
} // NotificationsManager
