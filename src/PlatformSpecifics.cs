/*
 * Applies per-platform overrides to its own GameObject at play start: local position, local scale,
 * renderer material, TextMesh font with its material, and TextMesh text. Awake calls init, which
 * reads the current platform from MPTKPlatform and passes it to apply_specifics. Each array is
 * searched in order, and the first entry whose platform matches wins. Scale and position fall back
 * to the per-aspect-ratio arrays, compared against MPTKScreen.get_aspect_ratio, only when no
 * per-platform entry matched. Font is applied after material, so when both arrays match, the font
 * entry's material is the one left on the renderer.
 */
using System;
using UnityEngine;

public class PlatformSpecifics : MonoBehaviour {
	/// <summary>
	/// Platforms this component acts on. An empty array means every platform, and the default
	/// limits it to android. The list is consulted only when apply_specifics gets
	/// apply_platform_restriction true.
	/// </summary>
	public Platform[] restrict_platform = new Platform[1] { Platform.android } ;

	public MaterialPerPlatform[] material_per_platform;
	public LocalScalePerPlatform[] local_scale_per_platform;
	public LocalScalePerAspectRatio[] local_scale_per_aspect_ratio;
	public LocalPositionPerPlatform[] local_position_per_platform;
	public LocalPositionPerAspectRatio[] local_position_per_aspect_ratio;
	public FontPerPlatform[] font_per_platform;
	public TextMeshTextPerPlatform[] text_mesh_text_per_platform;

	/// <summary>
	/// The isPlaying check keeps init from running outside play mode.
	/// </summary>
	void Awake () {
		if (Application.isPlaying) {
			init ();
		}
	}

	public void init () {
		apply_specifics (MPTKPlatform.get_platform());
	}

	public void apply_specifics (Platform platform) {
		apply_specifics (platform, true);
	}

	/// <summary>
	/// Passing false as the second argument applies a platform's entries even when it is not in
	/// restrict_platform. Steps run in the order position, scale, material, font, text.
	/// </summary>
	public void apply_specifics (Platform platform, bool apply_platform_restriction) {
		if (apply_platform_restriction == false || restrict_platform.Length == 0 || Array.IndexOf (restrict_platform, platform) >= 0) {
			apply_local_position (platform);
			apply_local_scale (platform);
			apply_material (platform);
			apply_font (platform);
			apply_text_mesh_text (platform);
		}
	}

	/// <summary>
	/// A matching entry requires a Renderer on this GameObject. With no match, nothing is touched.
	/// </summary>
	private void apply_material (Platform platform) {
		for (int index = 0; index < material_per_platform.Length; index++) {
			if (material_per_platform [index].platform == platform) {
				GetComponent<Renderer>().material = material_per_platform [index].mat;
				break;
			}
		}
	}

	/// <summary>
	/// Per-platform entries take priority. For example, with android listed in both arrays, the
	/// aspect-ratio table is never read on android.
	/// </summary>
	private void apply_local_scale (Platform platform) {
		var set_in_local_scale_per_platform = false;
		for (int index = 0; index < local_scale_per_platform.Length; index++) {
			if (local_scale_per_platform [index].platform == platform) {
				transform.localScale = local_scale_per_platform [index].local_scale;
				set_in_local_scale_per_platform = true;
				break;
			}
		}
		if (set_in_local_scale_per_platform == false) {
			for (int index = 0; index < local_scale_per_aspect_ratio.Length; index++) {
				// The aspect ratio is queried again on every pass, and the first entry equal to it
				// wins.
				if (local_scale_per_aspect_ratio [index].aspect_ratio == MPTKScreen.get_aspect_ratio ()) {
					transform.localScale = local_scale_per_aspect_ratio [index].local_scale;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Uses the same priority as scale: a per-platform position suppresses any per-aspect-ratio
	/// position.
	/// </summary>
	private void apply_local_position (Platform platform) {
		var set_in_local_position_per_platform = false;
		for (int index = 0; index < local_position_per_platform.Length; index++) {
			if (local_position_per_platform [index].platform == platform) {
				transform.localPosition = local_position_per_platform [index].local_position;
				set_in_local_position_per_platform = true;
				break;
			}
		}
		if (set_in_local_position_per_platform == false) {
			for (int index = 0; index < local_position_per_aspect_ratio.Length; index++) {
				if (local_position_per_aspect_ratio [index].aspect_ratio == MPTKScreen.get_aspect_ratio ()) {
					transform.localPosition = local_position_per_aspect_ratio [index].local_position;
					break;
				}
			}
		}
	}

	/// <summary>
	/// A matching entry needs both a TextMesh and a Renderer here. This runs after apply_material,
	/// so its material replaces one set there.
	/// </summary>
	private void apply_font (Platform platform) {
		for (int index = 0; index < font_per_platform.Length; index++) {
			if (font_per_platform [index].platform == platform) {
				GetComponent<TextMesh>().font = font_per_platform [index].font;
				GetComponent<Renderer>().material = font_per_platform [index].mat;
				break;
			}
		}
	}

	/// <summary>
	/// Needs a TextMesh on this GameObject when an entry matches.
	/// </summary>
	private void apply_text_mesh_text (Platform platform) {
		for (int index = 0; index < text_mesh_text_per_platform.Length; index++) {
			if (text_mesh_text_per_platform [index].platform == platform) {
				GetComponent<TextMesh>().text = text_mesh_text_per_platform [index].text;
				break;
			}
		}
	}

	/// <summary>
	/// The entry classes are serializable so the inspector can edit the arrays. Their constructors
	/// build entries in code.
	/// </summary>
	[Serializable]
	public class MaterialPerPlatform {
		public Platform platform;
		public Material mat;

		public MaterialPerPlatform (Platform _platform, Material _mat) {
			platform = _platform;
			mat = _mat;
		}
	}

	[Serializable]
	public class LocalScalePerPlatform {
		public Platform platform;
		public Vector3 local_scale;

		public LocalScalePerPlatform (Platform _platform, Vector3 _local_scale) {
			platform = _platform;
			local_scale = _local_scale;
		}
	}

	[Serializable]
	public class LocalScalePerAspectRatio {
		public MPTKAspectRatio aspect_ratio;
		public Vector3 local_scale;

		public LocalScalePerAspectRatio (MPTKAspectRatio _aspect_ratio, Vector3 _local_scale) {
			aspect_ratio = _aspect_ratio;
			local_scale = _local_scale;
		}
	}

	[Serializable]
	public class LocalPositionPerPlatform {
		public Platform platform;
		public Vector3 local_position;

		public LocalPositionPerPlatform (Platform _platform, Vector3 _local_position) {
			platform = _platform;
			local_position = _local_position;
		}
	}

	[Serializable]
	public class LocalPositionPerAspectRatio {
		public MPTKAspectRatio aspect_ratio;
		public Vector3 local_position;

		public LocalPositionPerAspectRatio (MPTKAspectRatio _aspect_ratio, Vector3 _local_position) {
			aspect_ratio = _aspect_ratio;
			local_position = _local_position;
		}
	}

	[Serializable]
	public class FontPerPlatform {
		public Platform platform;
		public Font font;
		public Material mat;

		public FontPerPlatform (Platform _platform, Font _font, Material _mat) {
			platform = _platform;
			font = _font;
			mat = _mat;
		}
	}

	[Serializable]
	public class TextMeshTextPerPlatform {
		public Platform platform;
		public string text;

		public TextMeshTextPerPlatform (Platform _platform, string _text) {
			platform = _platform;
			text = _text;
		}
	}
}
