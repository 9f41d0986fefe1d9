/*
 * Walks a GameObject hierarchy depth-first, running the action on every child subtree before the
 * root itself, so each parent is handled after all its descendants.
 */
using UnityEngine;

public static class NguiUtils {
    public const int MaxPathDepth = 100500;

    public delegate void ObjectAction(GameObject target);

    public static void ForObjectsSubTree(GameObject root, ObjectAction action) {
        Transform tr = root.transform;

        for (int i = 0, childCount = tr.childCount; i < childCount; i++) {
            ForObjectsSubTree(tr.GetChild(i).gameObject, action);
        }

        action(root);
    }
}
