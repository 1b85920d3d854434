// Stands in for the Unity engine (version 4 API): the frame loop, level loading, time, gravity,
// input and the immediate-mode GUI, as far as the scripts and the player call them.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's loop, driven by the player: each frame starts new scripts, sends the frame's
	/// events, then calls Update and OnGUI, then removes, loads and adds objects.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> live = new List<GameObject>();
		static List<GameObject> joining = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		internal static int levelToLoad = -1;
		public static bool quit;
		/// <summary>
		/// Makes a level's objects; the player's levels.
		/// </summary>
		public static System.Action<int> buildLevel;

		/// <summary>
		/// The object joins the frames from the next one on.
		/// </summary>
		public static void Add(GameObject made)
		{
			joining.Add(made);
		}

		public static void Frame(System.Action events)
		{
			Time.deltaTime = 1f / 60;
			GUI.drawn.Clear();
			foreach(MonoBehaviour script in Scripts())
			{
				if(started.Add(script))
				{
					Send(script, "Start", null);
				}
			}
			if(events != null)
			{
				events();
			}
			foreach(MonoBehaviour script in Scripts())
			{
				Send(script, "Update", null);
			}
			foreach(MonoBehaviour script in Scripts())
			{
				Send(script, "OnGUI", null);
			}
			Input.down.Clear();
			GUI.clicked = null;
			GUI.typed = "";
			foreach(GameObject gone in dying)
			{
				Remove(gone);
			}
			dying.Clear();
			if(levelToLoad >= 0)
			{
				Load(levelToLoad);
			}
			live.AddRange(joining);
			joining.Clear();
		}

		/// <summary>
		/// Removes every object not kept by DontDestroyOnLoad and builds the level.
		/// </summary>
		public static void Load(int level)
		{
			levelToLoad = -1;
			foreach(GameObject old in live.ToArray())
			{
				if(!old.kept)
				{
					Remove(old);
				}
			}
			joining.Clear();
			GUI.drawn.Clear();
			Application.loadedLevel = level;
			buildLevel(level);
			live.AddRange(joining);
			joining.Clear();
		}

		static void Remove(GameObject gone)
		{
			live.Remove(gone);
			joining.Remove(gone);
			foreach(Transform child in gone.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
			gone.transform.parent = null;
		}

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach(GameObject each in live)
			{
				foreach(Component part in each.components)
				{
					if(part is MonoBehaviour)
					{
						scripts.Add((MonoBehaviour)part);
					}
				}
			}
			return scripts;
		}

		/// <summary>
		/// Calls the message by name on every script of the object, as the engine does.
		/// </summary>
		public static void Send(GameObject target, string message, object argument)
		{
			foreach(Component part in target.components.ToArray())
			{
				if(part is MonoBehaviour)
				{
					Send((MonoBehaviour)part, message, argument == null ? null : new object[] { argument });
				}
			}
		}

		static void Send(MonoBehaviour script, string message, object[] arguments)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
			{
				try
				{
					method.Invoke(script, arguments);
				}
				catch(TargetInvocationException thrown)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(thrown.InnerException).Throw();
				}
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Engine.levelToLoad = index; }

		public static void Quit() { Engine.quit = true; }
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// A button or key is down for the one frame after the player presses it; an axis keeps the
	/// last value set.
	/// </summary>
	public static class Input
	{
		internal static HashSet<string> down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void Press(string name) { down.Add(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
	}

	/// <summary>
	/// Records what OnGUI draws; a button is true once for the label that the player clicked, and
	/// a text field takes what the player typed.
	/// </summary>
	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		public static string clicked;
		public static string typed = "";

		public static void Label(Rect position, string text) { drawn.Add(text); }

		public static bool Button(Rect position, string text)
		{
			drawn.Add("[" + text + "]");
			if(clicked != text)
			{
				return false;
			}
			clicked = null;
			return true;
		}

		public static string TextField(Rect position, string text)
		{
			text += typed;
			typed = "";
			drawn.Add("<" + text + ">");
			return text;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.Error.WriteLine(message); }
	}
}
