/*
 * One part of a partial component that applies stored changes to a Transform. It has one
 * serializable nested data class for each kind of change: local or global position, local or
 * global rotation, and local scale. Each class holds a Vector3 through
 * TransformChangeApplierDataBase and overrides apply_change for its kind.
 */
using System;
using UnityEngine;

public partial class TransformChangeApplier : MonoBehaviour
{
    /// <summary>
    /// Marked Serializable so Unity can save instances when a serialized field holds them.
    /// </summary>
    [Serializable]
    private class LocalPositionChangeData : TransformChangeApplierDataBase<Vector3>
    {
        public LocalPositionChangeData() { }

        public override void apply_change(Transform transform) { }
    }

    [Serializable]
    private class GlobalPositionChangeData : TransformChangeApplierDataBase<Vector3>
    {
        public GlobalPositionChangeData() { }
        public override void apply_change(Transform transform) { }
    }

    [Serializable]
    private class LocalRotationChangeData : TransformChangeApplierDataBase<Vector3>
    {
        public LocalRotationChangeData() { }
        public override void apply_change(Transform transform) { }
    }

    [Serializable]
    private class GlobalRotationChangeData : TransformChangeApplierDataBase<Vector3>
    {
        public GlobalRotationChangeData() { }
        public override void apply_change(Transform transform) { }
    }

    [Serializable]
    private class LocalScaleChangeData : TransformChangeApplierDataBase<Vector3>
    {
        public LocalScaleChangeData() { }
        public override void apply_change(Transform transform) { }
    }
}
