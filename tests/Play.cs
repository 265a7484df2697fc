using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using System.Text;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// One game as a player starts it: the example and the game loaded anew (so every static of the
	/// scripts starts as on a fresh install), booted into the first scene, then driven by the
	/// example's typed commands.
	/// </summary>
	public class Play
	{
		readonly Assembly game, example;
		/// <summary>
		/// The game's own log (standard error) since this game started; tests run one at a time.
		/// </summary>
		public readonly StringWriter Log = new StringWriter ();

		/// <summary>
		/// prefs: key, value pairs saved on the device before the game starts; a "Type.field" key
		/// sets a script's static as an earlier scene leaves it.
		/// </summary>
		public Play (params object[] prefs)
		{
			Console.SetError (Log);
			Context context = new Context ();
			game = context.LoadFromAssemblyName (new AssemblyName ("Game"));
			example = context.LoadFromAssemblyName (new AssemblyName ("example"));
			for (int i = 0; i < prefs.Length; i += 2) {
				string key = (string)prefs [i];
				if (key.Contains ("."))
					Set (key.Split ('.') [0], key.Split ('.') [1], prefs [i + 1]);
				else
					Call ("UnityEngine.PlayerPrefs", prefs [i + 1] is int ? "SetInt" : "SetString", key, prefs [i + 1]);
			}
			example.GetType ("Example.Program").GetMethod ("Boot").Invoke (null, null);
		}

		/// <summary>
		/// Runs the commands one after another, as typed; returns what they print.
		/// </summary>
		public string Do (params string[] commands)
		{
			StringBuilder output = new StringBuilder ();
			foreach (string command in commands)
				output.Append (example.GetType ("Example.Program").GetMethod ("Run").Invoke (null, new object[] { command }));
			return output.ToString ();
		}

		/// <summary>
		/// Runs frames until the condition holds, for at most the given seconds of game time.
		/// </summary>
		public void Until (Func<bool> condition, float seconds = 60)
		{
			for (int frame = 0; !condition (); frame++) {
				Assert.True (frame < seconds * 50, "timed out");
				Do ("wait 0.02");
			}
		}

		/// <summary>
		/// Whether show lists the GUITexture of the object named name among those shown.
		/// </summary>
		public bool Shows (string name)
		{
			foreach (string line in Do ("show").Split ('\n'))
				if (line.StartsWith ("shown:"))
					foreach (string shown in line.Split (' '))
						if (shown == name || shown.StartsWith (name + "("))
							return true;
			return false;
		}

		/// <summary>
		/// The text that show gives for the GUIText of the object named name, or null.
		/// </summary>
		public string Text (string name)
		{
			foreach (string line in Do ("show").Split ('\n'))
				if (line.StartsWith ("  " + name + ": "))
					return line.Substring (name.Length + 4);
			return null;
		}

		public dynamic Find (string name)
		{
			return Call ("UnityEngine.GameObject", "Find", name);
		}

		public object Get (string type, string field)
		{
			return game.GetType (type).GetField (field, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
		}

		public void Set (string type, string field, object value)
		{
			game.GetType (type).GetField (field, BindingFlags.Public | BindingFlags.Static).SetValue (null, value);
		}

		public object Call (string type, string method, params object[] args)
		{
			Type[] types = Array.ConvertAll (args, a => a.GetType ());
			return game.GetType (type).GetMethod (method, types).Invoke (null, args);
		}

		/// <summary>
		/// A purchase that the billing service accepts: only a test can make one.
		/// </summary>
		public void Purchase (string productId)
		{
			object purchase = Activator.CreateInstance (game.GetType ("Prime31.GooglePurchase"));
			purchase.GetType ().GetProperty ("productId").SetValue (purchase, productId);
			game.GetType ("Prime31.GoogleIABManager").GetMethod ("purchaseSucceeded").Invoke (null, new object[] { purchase });
		}

		public int Pref (string key)
		{
			return (int)Call ("UnityEngine.PlayerPrefs", "GetInt", key);
		}

		public string PrefText (string key)
		{
			return (string)Call ("UnityEngine.PlayerPrefs", "GetString", key);
		}

		public string Scene {
			get { return (string)game.GetType ("UnityEngine.Engine").GetProperty ("SceneName").GetValue (null); }
		}

		class Context : AssemblyLoadContext
		{
			public Context () : base (true)
			{
			}

			protected override Assembly Load (AssemblyName name)
			{
				string path = Path.Combine (AppContext.BaseDirectory, name.Name + ".dll");
				if (name.Name != "Game" && name.Name != "example")
					return null;
				foreach (Assembly loaded in Assemblies)
					if (loaded.GetName ().Name == name.Name)
						return loaded;
				return LoadFromAssemblyPath (path);
			}
		}
	}
}
