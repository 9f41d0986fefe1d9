using UnityEngine;

/// <summary>
/// Base class for any prerequisite check that must be performed in order to unlock a feature.
/// </summary>
public abstract class FeaturePrerequisite : MonoBehaviour
{
	public virtual bool IsMet { protected set; get; }

	protected virtual void init()
	{
		// no-op by default
	}

	/// <summary>
	/// Starts the feature prerequisite components attached to the object listening for their conditions.
	/// </summary>
	public static void init_prerequisites(GameObject game_object)
	{
		foreach (FeaturePrerequisite prereq_component in game_object.GetComponents<FeaturePrerequisite>())
		{
			prereq_component.init();
		}
	}

	/// <summary>
	/// Helper function that checks all feature prerequisite components attached to the specified
	/// object. If they have all been met, the object's FeatureLock component (if valid) will be
	/// automatically unlocked.
	/// </summary>
	/// <param name="game_object">Game object to check all feature prerequisites for.</param>
	public static void unlock_feature_if_all_prerequisites_met(GameObject game_object)
	{
		FeaturePrerequisite[] prereq_components = game_object.GetComponents<FeaturePrerequisite>();

		foreach (FeaturePrerequisite prereq_component in prereq_components)
		{
			if (!prereq_component.IsMet)
			{
				// We've got one prereq that's not satisfied, so just bail.
				return;
			}
		}

		FeatureLock feature_lock_component = game_object.GetComponent<FeatureLock>();

		if (feature_lock_component != null)
		{
			feature_lock_component.IsLocked = false;
		}
	}
}
