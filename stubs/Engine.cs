// Stand-in for the Unity player (not Unity's code): loads the scene's components and runs them as Unity would
// (Awake, Start, then frames of Update, coroutines and OnGUI on a simulated clock), and takes typed commands
// in place of mouse, keyboard and screen: click X Y, key K, type TEXT, wait S, screen, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.05f;
		const string PrefsFile = "PlayerPrefs.txt";

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static int frame;
		internal static bool quit;
		internal static HashSet<string> keysDown = new HashSet<string>();
		internal static HashSet<string> keysHeld = new HashSet<string>();
		internal static Vector2 click = new Vector2(-1, -1);
		internal static string typed;
		static List<(int frame, IEnumerator routine, MonoBehaviour owner)> routines = new List<(int, IEnumerator, MonoBehaviour)>();
		static List<KeyValuePair<int, Object>> destroyed = new List<KeyValuePair<int, Object>>();
		static List<string> drawing = new List<string>();

		// what the last frame drew
		public static string LastFrame { get; private set; } = "";

		public static void LoadScene()
		{
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			destroyed.Clear();
			frame = 0;
			quit = false;
			click = new Vector2(-1, -1);
			typed = null;
			GUI.focusedControl = "";
			PlayerPrefs.values.Clear();
			if (File.Exists(PrefsFile))
			{
				foreach (string line in File.ReadAllLines(PrefsFile))
				{
					int i = line.IndexOf('=');
					PlayerPrefs.values[line.Substring(0, i)] = line.Substring(i + 1);
				}
			}
		}

		// every component exists before any Awake; then Awake on each, Start on each, and the first frame
		public static void Play()
		{
			foreach (MonoBehaviour b in behaviours.ToList()) Call(b, "Awake");
			foreach (MonoBehaviour b in behaviours.ToList()) Call(b, "Start");
			Frame();
		}

		public static void Run(TextReader input)
		{
			string line;
			while (!quit && (line = input.ReadLine()) != null) Command(line);
			End();
		}

		public static void End()
		{
			File.WriteAllLines(PrefsFile, PlayerPrefs.values.Select(p => p.Key + "=" + p.Value));
		}

		public static void Command(string line)
		{
			string[] words = line.Trim().Split(' ');
			string rest = line.Trim().Substring(words[0].Length).Trim();
			switch (words[0])
			{
				case "click":
					click = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
					Input.mousePosition = new Vector3(click.x, Screen.height - click.y, 0);
					GUI.focusedControl = "";
					keysDown.Add("mouse 0");
					Frame();
					break;
				case "key":
					for (int i = 1; i < words.Length - 1; i++) keysHeld.Add("left " + words[i]);
					keysDown.Add(words[words.Length - 1]);
					Frame();
					break;
				case "type":
					typed = rest;
					Frame();
					break;
				case "wait":
					int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Step);
					for (int i = 0; i < frames && !quit; i++) Frame();
					break;
				case "screen":
					Console.Write(LastFrame);
					break;
				case "quit":
					quit = true;
					break;
				default:
					Console.WriteLine("commands: click X Y, key K, type TEXT, wait S, screen, quit");
					break;
			}
		}

		// Update on each component, then the coroutines that are due, then OnGUI on each
		static void Frame()
		{
			frame++;
			foreach (MonoBehaviour b in behaviours.ToList()) Call(b, "Update");
			foreach (var r in routines.Where(r => r.frame <= frame).ToList())
			{
				routines.Remove(r);
				Resume(r.routine, r.owner);
			}
			drawing.Clear();
			foreach (MonoBehaviour b in behaviours.ToList()) Call(b, "OnGUI");
			LastFrame = string.Join("", drawing.Select(d => d + "\n"));
			typed = null;
			keysDown.Clear();
			keysHeld.Clear();
			foreach (var d in destroyed.Where(d => d.Key <= frame).ToList())
			{
				destroyed.Remove(d);
				// Only a GameObject leaves the list Find searches, and its components still get
				// Update and OnGUI; Unity stops them.
				objects.Remove(d.Value as GameObject);
			}
		}

		static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
			}
		}

		// runs to the next yield: WaitForSeconds resumes it when the clock has moved on that far, null the next frame
		internal static void Resume(IEnumerator routine, MonoBehaviour owner)
		{
			try
			{
				if (!routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			// A yielded Coroutine resumes next frame here, while Unity waits until that coroutine
			// has finished.
			routines.Add((frame + Frames(wait == null ? 0 : wait.seconds), routine, owner));
		}

		// the waiting coroutines that this component started
		internal static void Stop(MonoBehaviour b)
		{
			routines.RemoveAll(r => r.owner == b);
		}

		static int Frames(float seconds)
		{
			return Math.Max(1, (int)Math.Ceiling(seconds / Step - 0.001));
		}

		internal static void Destroy(Object obj, float t)
		{
			destroyed.Add(new KeyValuePair<int, Object>(frame + Frames(t), obj));
		}

		internal static void Draw(string what)
		{
			drawing.Add(what);
		}

		internal static bool UnderClick(Rect r)
		{
			return click.x > r.x && click.x < r.x + r.width && click.y > r.y && click.y < r.y + r.height;
		}
	}
}
