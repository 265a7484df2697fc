using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// The engine host's part: registers the scene builders and the assets the code loads, starts
	/// the first scene and plays typed commands (one a line) on it.
	/// </summary>
	public static class Program
	{
		static Vector2 heldAt;
		static bool holding;

		public static void Main (string[] args)
		{
			Boot ();
			string line;
			while ((line = Console.In.ReadLine ()) != null)
				Console.Out.Write (Run (line));
			// As Unity does when the application quits.
			PlayerPrefs.Save ();
		}

		public static void Boot ()
		{
			Engine.AddScene ("DragRacingMenu", MenuScenes.DragRacingMenu);
			Engine.AddScene ("loading", MenuScenes.loading);
			Engine.AddScene ("DragRaceSelectRacer", MenuScenes.DragRaceSelectRacer);
			Engine.AddScene ("DragRacingLevelComplete", MenuScenes.DragRacingLevelComplete);
			Engine.AddScene ("MainGame", RaceScene.Build);
			Engine.AddScene ("DragRacingUpgrade", CarChoiceScene.Build);
			Engine.AddScene ("carSelection", CarChoiceScene.Build);

			// Blank placeholders for every texture the scripts load by name.
			List<string> textures = new List<string> { "camerapatch", "cambackground", "arrowtex", "pbox1" };
			textures.AddRange (DragRacingUpgrade.VehicleColor);
			textures.AddRange (DragRacingUpgrade.VehicleVinyl);
			textures.AddRange (DragRacingUpgrade.VehicleRims);
			foreach (string name in textures) {
				Texture2D texture = new Texture2D (64, 64);
				texture.name = name;
				Resources.Add (name, texture);
			}

			holding = false;
			Engine.Start ("DragRacingMenu");
		}

		/// <summary>
		/// Runs one command and returns what it prints.
		/// </summary>
		public static string Run (string line)
		{
			string[] parts = line.Trim ().Split (new char[] { ' ' }, 2);
			string command = parts [0], arg = parts.Length > 1 ? parts [1].Trim () : string.Empty;
			switch (command) {
			case "":
				return string.Empty;
			case "tap":
			case "hold":
				GameObject go = GameObject.Find (arg);
				if (go == null)
					return "no object named " + arg + "\n";
				Vector2 point = Engine.ScreenPoint (go);
				if (holding) {
					if (command == "hold")
						return "already holding; release first\n";
					// A second finger: the held one stays down and keeps the mouse.
					SecondFinger (point, TouchPhase.Began);
					SecondFinger (point, TouchPhase.Ended);
					Engine.SetTouches (Held ());
					return string.Empty;
				}
				Press (point);
				if (command == "hold") {
					heldAt = point;
					holding = true;
					Engine.SetTouches (Held ());
				} else
					Release (point);
				return string.Empty;
			case "release":
				if (!holding)
					return "nothing is held\n";
				// release NAME: the finger slides off to NAME and lifts there.
				GameObject over = arg == string.Empty ? null : GameObject.Find (arg);
				if (arg != string.Empty && over == null)
					return "no object named " + arg + "\n";
				holding = false;
				Release (over == null ? heldAt : Engine.ScreenPoint (over));
				return string.Empty;
			case "key":
				KeyCode key;
				if (!Enum.TryParse (arg, true, out key))
					return "no key named " + arg + "\n";
				Engine.SetKey (key, true);
				Engine.Frame ();
				Engine.SetKey (key, false);
				return string.Empty;
			case "type":
				bool typed = Engine.Type (arg);
				Engine.Frame ();
				return typed ? string.Empty : "no on-screen keyboard is open\n";
			case "wait":
				float seconds;
				if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					return "not a number of seconds: " + arg + "\n";
				Engine.Run (seconds);
				return string.Empty;
			case "show":
				return Show ();
			default:
				return "unknown command " + command + "\n";
			}
		}

		// A phone gives both a touch and the mouse for one finger.
		static void Press (Vector2 point)
		{
			Engine.SetMouse (point, true);
			Engine.SetTouches (new Touch (point, TouchPhase.Began));
			Engine.Frame ();
		}

		static void Release (Vector2 point)
		{
			Engine.SetMouse (point, false);
			Engine.SetTouches (new Touch (point, TouchPhase.Ended));
			Engine.Frame ();
			Engine.SetTouches ();
		}

		static Touch Held ()
		{
			return new Touch (heldAt, TouchPhase.Stationary);
		}

		static void SecondFinger (Vector2 point, TouchPhase phase)
		{
			Engine.SetTouches (Held (), new Touch (point, phase));
			Engine.Frame ();
		}

		/// <summary>
		/// The scene, the texts and GUITextures shown (enabled, not transparent, on the screen; with
		/// the texture's name in brackets where it has one), and the prefs.
		/// </summary>
		static string Show ()
		{
			StringBuilder texts = new StringBuilder (), shown = new StringBuilder ();
			foreach (GameObject go in Engine.Objects) {
				if (!go.activeInHierarchy)
					continue;
				GUIText text = go.guiText;
				if (text != null && text.enabled && !string.IsNullOrEmpty (text.text))
					texts.Append ("  " + go.name + ": " + text.text + "\n");
				GUITexture gui = go.guiTexture;
				if (gui != null && gui.enabled && gui.color.a > 0 && OnScreen (gui.GetScreenRect ()))
					shown.Append (" " + go.name + (gui.texture != null && gui.texture.name != string.Empty ? "(" + gui.texture.name + ")" : string.Empty));
			}
			StringBuilder prefs = new StringBuilder ();
			foreach (string key in PrefKeys ()) {
				if (!PlayerPrefs.HasKey (key))
					continue;
				string value = PlayerPrefs.GetString (key);
				prefs.Append ("  " + key + ": " + (value != string.Empty ? value : PlayerPrefs.GetInt (key).ToString ()) + "\n");
			}
			return "scene: " + Engine.SceneName + "\ntexts:\n" + texts + "shown:" + shown + "\nprefs:\n" + prefs;
		}

		static bool OnScreen (Rect r)
		{
			return r.xMax > 0 && r.xMin < Screen.width && r.yMax > 0 && r.yMin < Screen.height;
		}

		// PlayerPrefs cannot list its keys, so these are the keys the code names: gameEnum's and
		// the no-ads key.
		static List<string> PrefKeys ()
		{
			List<string> keys = new List<string> ();
			foreach (FieldInfo field in typeof(gameEnum).GetFields (BindingFlags.Public | BindingFlags.Static)) {
				object value = field.GetValue (null);
				if (value is string)
					keys.Add ((string)value);
				else if (value is string[])
					keys.AddRange ((string[])value);
			}
			keys.Add (gameConfigs.NoAdsDone);
			return keys;
		}
	}
}
