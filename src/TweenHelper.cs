/// <summary>
/// Tween helper class to provide easier tween managment. This was developed since NGUI
/// recycles tween instances and the previous values can still be present when the tween
/// is used at a later time.
/// 
/// Having this class clear out the tweens is a special case, and was implemented in to
/// ensure that updates where called on subscribed values, since NGUI only updates the tweens
/// if the target objet is active.
/// </summary>
public static class TweenHelper
{
	/// <summary>
	/// Takes NGUI UITweener components as an array, so every tweener on an object can be handled in
	/// one call.
	/// </summary>
	public static void reset_tweens(UITweener[] tweens)
	{
	}
}
