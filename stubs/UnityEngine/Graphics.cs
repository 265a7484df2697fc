// Stand-in for the Unity engine (UnityEngine), not the engine itself: Screen, GUITexture, GUIText, Camera, Renderer, Material, Shader, Texture, Font, GUI, GUIStyle, Gizmos (state only, nothing is drawn).
using System;

namespace UnityEngine
{
	public static class Screen
	{
		// The phone this stand-in plays on: 800 x 480.
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public class Texture : Object
	{
		protected int widthValue, heightValue;
		public virtual int width { get { return widthValue; } }
		public virtual int height { get { return heightValue; } }
	}

	public class Texture2D : Texture
	{
		// Blank placeholder of the given size (nothing is drawn).
		public Texture2D(int width, int height) { widthValue = width; heightValue = height; }
	}

	public class Font : Object
	{
	}

	public sealed class Shader : Object
	{
		public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color = Color.white;

		public Material(Shader shader) { this.shader = shader; name = "Material"; }
		public Material(Material source)
		{
			shader = source.shader;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			color = source.color;
			name = source.name;
		}
	}

	public class Renderer : Component
	{
		Material[] materialsValue = { new Material(Shader.Find("Diffuse")) };
		public bool enabled = true;

		public Material material
		{
			get { return materialsValue[0]; }
			set { materialsValue[0] = value; }
		}
		public Material[] materials { get { return materialsValue; } set { materialsValue = value; } }

		internal override void AfterClone()
		{
			Material[] copy = new Material[materialsValue.Length];
			for (int i = 0; i < copy.Length; i++) copy[i] = (object)materialsValue[i] == null ? null : new Material(materialsValue[i]);
			materialsValue = copy;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	// A screen-space image placed by its transform: position is the viewport point (0..1), scale the size
	// in screen widths/heights, pixelInset adds pixels.
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			return new Rect(p.x * w - s.x * w / 2f + pixelInset.x, p.y * h - s.y * h / 2f + pixelInset.y,
				s.x * w + pixelInset.width, s.y * h + pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color = Color.white;
		public Font font;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		// The first active enabled camera tagged MainCamera, else the first active enabled camera.
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in Engine.Objects)
				{
					if (!go.activeInHierarchy) continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled) continue;
					if (go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		float Aspect { get { return Screen.height == 0 ? 1f : (float)Screen.width / Screen.height; } }
		float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }

		// A perspective ray from the camera's position through the screen point (pixels, y up).
		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = position.x / Screen.width * 2f - 1f, ny = position.y / Screen.height * 2f - 1f;
			Vector3 local = new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1f);
			return new Ray(transform.position, transform.rotation * local);
		}

		// The exact inverse of ScreenPointToRay; z is the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float z = Math.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
			float nx = local.x / (z * TanHalf * Aspect), ny = local.y / (z * TanHalf);
			return new Vector3((nx + 1f) / 2f * Screen.width, (ny + 1f) / 2f * Screen.height, local.z);
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; }
		public static bool Button(Rect position, string text, GUIStyle style) { return false; }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
