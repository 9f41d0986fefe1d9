/*
 * Shows or hides GameObjects through NGUITools.SetActive from a bound boolean combined with an
 * ancestor NguiVisibilityBinding. ApplyNewValue sets only this object. The static SetVisible walks
 * the whole subtree and shows each bound object only when both it and its recorded parent binding
 * are visible.
 */
using EZData;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("NGUI/NData/Visibility Binding")]
public class NguiVisibilityBinding : NguiBooleanBinding {
    bool _parentIsValid;
    NguiVisibilityBinding _parentVisibility;
    bool _selfVisible;

    override public void Awake() {
        base.Awake();
    }

    /// <summary>
    /// Marks the cached ancestor stale so the next SetVisible pass searches again, for example
    /// after reparenting.
    /// </summary>
    public void InvalidateParent() {
        _parentIsValid = false;
    }

    /// <summary>
    /// Binds afresh: the ancestor is searched again and the bound value re-applied.
    /// </summary>
    public void init() {
        InvalidateParent();
        UpdateBinding();
    }

    /// <summary>
    /// Shows this object's subtree, as a true value would.
    /// </summary>
    public void activate() {
        SetVisible(gameObject, true);
    }

    /// <summary>
    /// Hides this object's subtree, as a false value would.
    /// </summary>
    public void deactivate() {
        SetVisible(gameObject, false);
    }

    void UpdateParentVisibility() {
        _parentIsValid = true;
        _parentVisibility = null;

        if (transform.parent == null)
            return;

        var p = transform.parent;
        // Stops at the first ancestor that carries a NguiVisibilityBinding. If none is found, the
        // field stays null.
        while (p != null && _parentVisibility == null) {
            _parentVisibility = p.GetComponent<NguiVisibilityBinding>();
            p = p.parent;
        }
    }

    override protected void ApplyNewValue(bool newValue) {
        if (_negate)
            newValue = !newValue;
        if (_if != ActivationBindingType.True)
            newValue = !newValue;

        _selfVisible = newValue;
        SetNguiVisible(gameObject, _selfVisible);
    }

    public static void SetVisible(GameObject gameObject, bool visible) {
        var rootBinding = gameObject.GetComponent<NguiVisibilityBinding>();
        // Requires a NguiVisibilityBinding on the given GameObject itself.
        rootBinding._selfVisible = visible;

        NguiUtils.ForObjectsSubTree(gameObject, c => {
            var binding = c.GetComponent<NguiVisibilityBinding>();
            if (binding == null)
                return;

            if (!binding._parentIsValid)
                binding.UpdateParentVisibility();

            // Every binding in the subtree, the root included, takes the root's ancestor as its
            // parent binding.
            binding._parentVisibility = rootBinding._parentVisibility;

            if (binding._parentVisibility)
                SetNguiVisible(binding.gameObject
                    , binding._parentVisibility._selfVisible && binding._selfVisible);
            else
                SetNguiVisible(binding.gameObject,
                    binding._selfVisible);
        });
    }

    static void SetNguiVisible(GameObject gameObject, bool visible) {
        NGUITools.SetActive(gameObject, visible);
    }
}
