using UnityEngine;

namespace Example
{
	/// <summary>
	/// Helpers the scene builders share: objects placed in viewport coordinates (0..1, the centre of
	/// a GUITexture on the 800x480 screen), with blank placeholder textures and sounds.
	/// </summary>
	public static class Make
	{
		public static GameObject Obj (string name, float x, float y, Transform parent = null)
		{
			GameObject go = new GameObject (name);
			go.transform.position = new Vector3 (x, y, 0);
			if (parent != null)
				go.transform.parent = parent;
			return go;
		}

		/// <summary>
		/// A GUITexture object with a blank w x h texture, sized w x h pixels centred on (x, y) by a
		/// zero scale and a pixel inset, as GUIUtils.FindAndFit fits it on this screen.
		/// </summary>
		public static GUITexture Gui (string name, float x, float y, int w, int h, Transform parent = null)
		{
			GUITexture gui = Obj (name, x, y, parent).AddComponent<GUITexture> ();
			gui.texture = new Texture2D (w, h);
			gui.pixelInset = new Rect (-w / 2f, -h / 2f, w, h);
			gui.transform.localScale = new Vector3 (0, 0, 1);
			return gui;
		}

		public static GUIText Text (string name, float x, float y, Transform parent = null)
		{
			return Obj (name, x, y, parent).AddComponent<GUIText> ();
		}

		/// <summary>
		/// An object holding script T and an AudioSource (the scripts play music through audio).
		/// </summary>
		public static T Script<T> (string name) where T : MonoBehaviour
		{
			GameObject go = Obj (name, 0, 0);
			go.AddComponent<AudioSource> ();
			return go.AddComponent<T> ();
		}

		public static Texture2D[] Textures (params string[] names)
		{
			Texture2D[] all = new Texture2D[names.Length];
			for (int i = 0; i < names.Length; i++) {
				all [i] = new Texture2D (64, 64);
				all [i].name = names [i];
			}
			return all;
		}

		public static AudioClip[] Clips (string prefix, int count)
		{
			AudioClip[] all = new AudioClip[count];
			for (int i = 0; i < count; i++)
				all [i] = Clip (prefix + i);
			return all;
		}

		public static AudioClip Clip (string name)
		{
			return new AudioClip (name);
		}
	}
}
