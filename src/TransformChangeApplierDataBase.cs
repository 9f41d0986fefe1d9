/*
 * Base of TransformChangeApplier's change records: each applies one kind of change (a position,
 * rotation or scale, held as a T) to a transform.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class TransformChangeApplierDataBase<T>
{
	public abstract void apply_change(Transform transform);
} // TransformChangeApplierDataBase
