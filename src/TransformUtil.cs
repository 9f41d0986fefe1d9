/*
 * Static helpers that set, add to or scale one axis or all three axes of a transform's world Euler
 * rotation, world position or local scale. Each one reads the vector, changes it and writes it
 * back. The class also propagates a layer down a hierarchy, finds the nearest ancestor component,
 * and adds two position extension methods.
 */
using UnityEngine;

public static class TransformUtil {
	public static void set_rot(Transform transform, Vector3 rotation) {
		transform.eulerAngles = rotation;
	}

	public static void set_rot(Transform transform, float x, float y, float z) {
		transform.eulerAngles = new Vector3(x, y, z);
	}

	/// <summary>
	/// Index 0, 1 and 2 select x, y and z, and Vector3's indexer throws for any other index.
	/// eulerAngles reads back in the range 0 to 360, so -90 written reads back as 270.
	/// </summary>
	private static void set_rot_index(Transform transform, float val, int index) {
		Vector3 rot = transform.eulerAngles;
		rot[index] = val;
		transform.eulerAngles = rot;
	}

	public static void set_x_rot(Transform transform, float val) {
		set_rot_index (transform, val, 0);
	}

	public static void set_y_rot(Transform transform, float val) {
		set_rot_index (transform, val, 1);
	}

	public static void set_z_rot(Transform transform, float val) {
		set_rot_index (transform, val, 2);
	}

	/// <summary>
	/// The position is written once per axis, each time as a full read-modify-write, and ends at
	/// the given vector.
	/// </summary>
	public static void set_pos(Transform transform, Vector3 position) {
		set_pos_index (transform, position.x, 0);
		set_pos_index (transform, position.y, 1);
		set_pos_index (transform, position.z, 2);
	}

	public static void set_pos(Transform transform, float x, float y, float z) {
		set_pos_index (transform, x, 0);
		set_pos_index (transform, y, 1);
		set_pos_index (transform, z, 2);
	}

	/// <summary>
	/// World position, not local. For a parented transform, the axes not written keep their world
	/// values.
	/// </summary>
	private static void set_pos_index(Transform transform, float val, int index) {
		Vector3 pos = transform.position;
		pos[index] = val;
		transform.position = pos;
	}

	public static void set_x_pos(Transform transform, float val) {
		set_pos_index (transform, val, 0);
	}

	public static void set_y_pos(Transform transform, float val) {
		set_pos_index (transform, val, 1);
	}

	public static void set_z_pos(Transform transform, float val) {
		set_pos_index (transform, val, 2);
	}

	/// <summary>
	/// Adds in world space, unlike Transform.Translate, which defaults to local space.
	/// </summary>
	public static void translate(Transform transform, Vector3 translation) {
		translate_index (transform, translation.x, 0);
		translate_index (transform, translation.y, 1);
		translate_index (transform, translation.z, 2);
	}

	public static void translate(Transform transform, float x, float y, float z) {
		translate_index (transform, x, 0);
		translate_index (transform, y, 1);
		translate_index (transform, z, 2);
	}

	private static void translate_index(Transform transform, float val, int index) {
		set_pos_index (transform, transform.position[index] + val, index);
	}

	public static void translate_x(Transform transform, float val) {
		translate_index (transform, val, 0);
	}

	public static void translate_y(Transform transform, float val) {
		translate_index (transform, val, 1);
	}

	public static void translate_z(Transform transform, float val) {
		translate_index (transform, val, 2);
	}

	public static void set_scale(Transform transform, Vector3 scale) {
		set_scale_index (transform, scale.x, 0);
		set_scale_index (transform, scale.y, 1);
		set_scale_index (transform, scale.z, 2);
	}

	public static void set_scale(Transform transform, float x, float y, float z) {
		set_scale_index (transform, x, 0);
		set_scale_index (transform, y, 1);
		set_scale_index (transform, z, 2);
	}

	/// <summary>
	/// Local scale, so the result is relative to the parent's scale.
	/// </summary>
	private static void set_scale_index(Transform transform, float val, int index) {
		Vector3 local_scale = transform.localScale;
		local_scale[index] = val;
		transform.localScale = local_scale;
	}

	public static void set_x_scale(Transform transform, float val) {
		set_scale_index (transform, val, 0);
	}

	public static void set_y_scale(Transform transform, float val) {
		set_scale_index (transform, val, 1);
	}

	public static void set_z_scale(Transform transform, float val) {
		set_scale_index (transform, val, 2);
	}

	/// <summary>
	/// Multiplies axis by axis: a local scale of (2,2,1) times (0.5,3,1) gives (1,6,1).
	/// </summary>
	public static void multiply_scale(Transform transform, Vector3 scale) {
		Vector3 local_scale = transform.localScale;
		local_scale[0] *= scale[0];
		local_scale[1] *= scale[1];
		local_scale[2] *= scale[2];
		transform.localScale = local_scale;
	}

	/// <summary>
	/// Puts the transform and everything under it on the layer.
	/// </summary>
	public static void set_layer_recursively(Transform transform, int layer) {
		transform.gameObject.layer = layer;

		// A foreach over a Transform visits its direct children, and the recursion reaches every
		// depth.
		foreach (Transform child in transform) {
			set_layer_recursively(child, layer);
		}
	}

	/// <summary>
	/// The nearest component of type T on the transform or one of its parents (null when none has one).
	/// </summary>
	public static T find_first_ancestor_with_component<T>(Transform transform) where T : Component {
		// The search starts at the transform itself, so a component there wins over one on a
		// parent.
		for (Transform current = transform; current != null; current = current.parent) {
			T component = current.GetComponent<T>();

			if (component != null) {
				return component;
			}
		}

		return null;
	}

	/// <summary>
	/// Sets the world position: each axis given a constant takes it, then each axis given an amount
	/// to add moves by it.
	/// </summary>
	public static void SetPosition(this Transform transform, float? xConstant = null, float? yConstant = null, float? zConstant = null,
		float xAdd = 0.0f, float yAdd = 0.0f, float zAdd = 0.0f) {
		Vector3 position = transform.position;

		// The constant applies first, then the add: xConstant 5 with xAdd 2 gives 7. Without a
		// constant, the add moves from the current x.
		position.x = (xConstant.HasValue ? xConstant.Value : position.x) + xAdd;
		position.y = (yConstant.HasValue ? yConstant.Value : position.y) + yAdd;
		position.z = (zConstant.HasValue ? zConstant.Value : position.z) + zAdd;

		transform.position = position;
	}

	/// <summary>
	/// Local position, unlike SetPosition, which works in world space.
	/// </summary>
	public static void SetLocalPositionX(this Transform transform, float x) {
		Vector3 local_position = transform.localPosition;
		local_position.x = x;
		transform.localPosition = local_position;
	}
}
