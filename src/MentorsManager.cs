/*
 * MentorsManager.cs - the mentors' completion criteria: records the criteria the player has met and
 * keeps them in the player prefs. MentorSaveKeys names the criteria.
 */
using System.Collections.Generic;
using UnityEngine;

public static class MentorSaveKeys
{
	public enum CompletionCriteria
	{
		indicator4 = 4,
		indicator5 = 5,
		indicator6 = 6,
		indicator7 = 7,
		indicator8 = 8,
		indicator9 = 9,
		indicator10 = 10,
		indicator11 = 11,
		indicator12 = 12
	} // CompletionCriteria

	public const string CRITERIA_SAVE_KEY_PREFIX = "Mentors.Criteria.";
} // MentorSaveKeys

//===========================================================
public class MentorsManager : MonoBehaviour
{
	public static MentorsManager instance = null;

	private HashSet<MentorSaveKeys.CompletionCriteria> m_completed_criteria = new HashSet<MentorSaveKeys.CompletionCriteria>();

	//===========================================================
	private void Awake()
	{
		instance = this;

		return;
	} // Awake()

	//===========================================================
	// Records that the player met the criteria, once, in memory and in the player prefs.
	//===========================================================
	public void complete_criteria(MentorSaveKeys.CompletionCriteria criteria)
	{
		if (m_completed_criteria.Add(criteria))
		{
			PlayerPrefs.SetInt(MentorSaveKeys.CRITERIA_SAVE_KEY_PREFIX + criteria, 1);
		}

		return;
	} // complete_criteria()
} // MentorsManager
