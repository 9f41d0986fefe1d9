using UnityEngine;

public static class TransformUtil {
	public static void set_rot(Transform transform, Vector3 rotation) {
		set_rot_index (transform, rotation.x, 0);
		set_rot_index (transform, rotation.y, 1);
		set_rot_index (transform, rotation.z, 2);
	}

	public static void set_rot(Transform transform, float x, float y, float z) {
		set_rot_index (transform, x, 0);
		set_rot_index (transform, y, 1);
		set_rot_index (transform, z, 2);
	}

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

	public static void multiply_scale(Transform transform, Vector3 scale) {
		Vector3 local_scale = transform.localScale;
		local_scale[0] *= scale[0];
		local_scale[1] *= scale[1];
		local_scale[2] *= scale[2];
		transform.localScale = local_scale;
	}
}
