/*
 * GameFeatures: the features of the game that can be locked and unlocked (the ride tutorial, the puzzle
 * carnival). FeatureManager answers whether one is unlocked.
 */

public enum GameFeatures
{
	TUTORIAL_RIDE,
	PUZZLE_CARNIVAL
} // GameFeatures
