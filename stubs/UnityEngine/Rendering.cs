// Stand-ins for the Unity engine's cameras, screen, renderers, materials, textures, meshes, text meshes, fonts and
// particle systems: they keep their values; nothing is drawn. Camera does the plain camera math.
using System;

namespace UnityEngine
{
	public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

	public static class Screen
	{
		/// <summary>
		/// Width and height are fixed at 640 by 960 here, whatever the display. Unity reports the
		/// actual screen or window size.
		/// </summary>
		public static int width { get { return 640; } }
		public static int height { get { return 960; } }
	} // Screen

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 1f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
		public int cullingMask = -1;

		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType<Camera>())
				{
					if (camera.enabled && camera.CompareTag("MainCamera")) { return camera; }
				}
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// The point at `distance` along the view, in world space: screen x,y in pixels, z the distance.
		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Ray ray = ScreenPointToRay(screen);
			return orthographic ? ray.origin + ray.direction * (screen.z - nearClipPlane) : ray.origin + ray.direction * screen.z / Vector3.Dot(ray.direction, transform.forward);
		}

		public Ray ScreenPointToRay(Vector3 screen)
		{
			float nx = screen.x / Screen.width * 2f - 1f;
			float ny = screen.y / Screen.height * 2f - 1f;
			if (orthographic)
			{
				Vector3 local = new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, nearClipPlane);
				return new Ray(transform.TransformPoint(Vector3.Scale(local, inverse(transform.lossyScale))), transform.forward);
			}
			float half = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 direction = transform.rotation * new Vector3(nx * half * aspect, ny * half, 1f);
			return new Ray(transform.position, direction);
		}

		// Where a world point shows on the screen: x,y in pixels, z its distance along the view.
		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
			float half = orthographic ? orthographicSize : local.z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3((local.x / (half * aspect) + 1f) * 0.5f * Screen.width, (local.y / half + 1f) * 0.5f * Screen.height, local.z);
		}

		private static Vector3 inverse(Vector3 v) { return new Vector3(1f / v.x, 1f / v.y, 1f / v.z); }
	} // Camera

	public class Renderer : Component
	{
		public bool enabled = true;
		private Material m_material;
		public Material sharedMaterial;

		public Material material
		{
			// On first access this returns sharedMaterial itself when one is set, so changes to
			// material also change the shared one. Unity returns a per-renderer copy instead.
			get { return m_material ?? (m_material = sharedMaterial ?? new Material()); }
			set { m_material = value; }
		}
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	} // Renderer

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 2000;

		public Material() { }
		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			renderQueue = source.renderQueue;
		}
	} // Material

	public class Texture : Object
	{
		public int width;
		public int height;
	} // Texture

	public class Texture2D : Texture
	{
		public Texture2D() { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	} // Texture2D

	public class Font : Object { }

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public Font font;
		public float characterSize = 1f;
	} // TextMesh

	public class Mesh : Object { }

	public class MeshFilter : Component { }

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play(bool with_children = true) { isPlaying = true; }
		public void Stop(bool with_children = true) { isPlaying = false; }
		public void Clear() { }
	} // ParticleSystem

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)Activator.CreateInstance(typeof(T), true); }
	} // ScriptableObject

	public struct Matrix4x4 { }
} // UnityEngine
