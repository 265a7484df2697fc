// Stand-in for the Unity engine (UnityEngine), not the engine itself: Application, Time, Debug, PlayerPrefs, Resources and the coroutine yield types.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		// Switches scene at the end of the frame.
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static float GetStreamProgressForLevel(string levelName) { return Engine.HasScene(levelName) ? 1f : 0f; }

		public static void OpenURL(string url) { Console.Error.WriteLine("OpenURL " + url); }
	}

	public static class Time
	{
		internal static double timeValue, fixedTimeValue;
		static float timeScaleValue = 1f;

		public static float deltaTime { get { return 0.02f * timeScaleValue; } }
		public static float time { get { return (float)timeValue; } }
		public static float fixedTime { get { return (float)fixedTimeValue; } }
		public static float timeScale
		{
			get { return timeScaleValue; }
			set { timeScaleValue = value < 0f ? 0f : value; }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message == null ? "Null" : message.ToString()); }
	}

	// Kept in memory only: each run starts as a first install.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static void SetString(string key, string value) { prefs[key] = value ?? string.Empty; }

		// Nothing to write: the prefs are not kept.
		public static void Save() { }
	}

	// Assets: what the host registered by name, else null (as Unity gives for a missing asset).
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			return path != null && assets.TryGetValue(path, out o) ? o : null;
		}

		// Host-facing: registers an asset. A GameObject becomes a prefab: taken out of the scene, never
		// updated or found, only copied by Instantiate.
		public static void Add(string name, Object asset)
		{
			assets[name] = asset;
			GameObject go = asset as GameObject;
			if ((object)go != null) Engine.MakeAsset(go);
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal System.Collections.IEnumerator routine;
		internal string methodName;
		internal bool done;
		internal int resumeFrame;
		internal double resumeTime;
		internal Coroutine waitFor;
	}
}
