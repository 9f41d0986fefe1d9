/*
 * A ScriptableObject that pairs a parameter kind from its Type enum with an untyped value, for
 * passing data to popup windows.
 */
using UnityEngine;

public class PopupWindowParam : ScriptableObject
{
    /// <summary>
    /// Each member names the kind of value a popup receives, such as a texture, text, URL, callback
    /// or puzzle-board detail; the values count up from 0 in declaration order.
    /// </summary>
    public enum Type
    {
        Default,
        TransitionStart,
        TransitionEnd,
        DisplayTexture,
        DisplayObject,
        TextMain,
        Collection,
        PuzzleBoard,
        PuzzlePieceNumCollected,
        PuzzlePieceMaxNumCollected,
        ExternalUrl,
        InternalUrl,
        PieceCollectedIconTexture,
        PieceUncollectedIconTexture,
        PurchaseComplete,
        FeatureUnlockedWithDozerDollarCallback,
        PuzzleBoardIdentifier,
        PuzzleBoardPercentComplete,
        OpenPuzzleBoardCallback,
        PuzzleBoardCanSpawn,
        PuzzleBoardDisplayName,
        PuzzleBoardSpawnTimer,
        PuzzleBoardUnlockMessage,
        DozerDollarCost,
        DozerDollarReward,
        XpReward,
        GameIconTexture,
        PuzzleBoardPayToUnlockHeaderText,
        PuzzleBoardPayToUnlockMainText,
        PuzzleBoardIsLockedText,
    }

    private PopupWindowParam.Type   m_type;
    /// <summary>
    /// Stored as object, so a reader casts it to the type that m_type calls for.
    /// </summary>
    private object                  m_object;

    public PopupWindowParam() { }

    public void init(PopupWindowParam.Type param_type, object param_object) { }
}
