// Stand-in for the Unity engine (UnityEngine), not Unity's code: only the types and members that src/ uses.
// No physics and no drawing: GUI calls are written down for the engine loop's `screen` command (Engine.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only drops a GameObject from the list that GameObject.Find searches, after the delay;
		/// its components still get Update and OnGUI, unlike Unity, which destroys the object and
		/// its components.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			Engine.Destroy(obj, t);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}
	}

	public class MonoBehaviour : Component
	{
		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			Engine.Resume(routine, this);
			return new Coroutine();
		}

		public void StopAllCoroutines()
		{
			Engine.Stop(this);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			AddComponent(typeof(Transform));
		}

		public Transform transform { get { return (Transform)GetComponent(typeof(Transform)); } }

		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Rigidbody : Component
	{
		public float mass;

		/// <summary>
		/// Does nothing in this stub, unlike Unity, which pushes the body.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
		}
	}

	public class BoxCollider : Component
	{
		public Vector3 size;
		public Vector3 center;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		public void Play()
		{
			Console.WriteLine("AudioSource.Play " + clip.name);
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class Texture2D : Object
	{
	}

	public class Font : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		// the files under src/Assets/Resources, copied beside the program
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			Object obj = null;
			if (File.Exists(file + ".txt")) obj = new TextAsset { text = File.ReadAllText(file + ".txt") };
			else if (File.Exists(file + ".png")) obj = new Texture2D();
			else if (File.Exists(file + ".ttf")) obj = new Font();
			else if (File.Exists(file + ".wav"))
			{
				byte[] wav = File.ReadAllBytes(file + ".wav");
				obj = new AudioClip { length = (wav.Length - 44) / (float)BitConverter.ToInt32(wav, 28) };
			}
			if (obj != null) obj.name = path;
			return obj;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768, unlike Unity, where these report the current screen size.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool GetKey(string name)
		{
			return Engine.keysHeld.Contains(name);
		}

		public static bool GetKeyDown(string name)
		{
			return Engine.keysDown.Contains(name);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Simulated frames of 0.05 seconds, unlike Unity's time, which follows real frame
		/// durations.
		/// </summary>
		public static float time { get { return Engine.frame * Engine.Step; } }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// kept in a file in the working folder: read when the scene loads, written when the run ends
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue)
		{
			return values.ContainsKey(key) ? int.Parse(values[key]) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue)
		{
			return values.ContainsKey(key) ? values[key] : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public enum SystemLanguage { English, German }

	public static class Application
	{
		/// <summary>
		/// Set to true here, unlike Unity, where it is true only inside the Editor.
		/// </summary>
		public static bool isEditor = true;

		public static SystemLanguage systemLanguage
		{
			// Only English or German, from whether LANG starts with de, unlike Unity, which asks
			// the operating system.
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("de") ? SystemLanguage.German : SystemLanguage.English; }
		}

		public static void Quit()
		{
			// Ends the command loop even though isEditor is true, unlike Unity, which ignores Quit
			// in the Editor.
			Engine.quit = true;
		}

		// a blank PNG of one pixel: the renderer is not rebuilt
		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(filename, Convert.FromBase64String(
				"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
		}
	}

	public enum TextAnchor { UpperCenter, MiddleCenter, MiddleRight, LowerCenter }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState hover = new GUIStyleState();
		public GUIStyleState focused = new GUIStyleState();
		public float fixedWidth;
		public float fixedHeight;
		public bool stretchWidth;
		public bool stretchHeight;
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle textField = new GUIStyle();
		public GUIStyle horizontalScrollbar = new GUIStyle();
		public GUIStyle horizontalScrollbarThumb = new GUIStyle();
		public GUIStyle verticalScrollbar = new GUIStyle();
		public GUIStyle verticalScrollbarThumb = new GUIStyle();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin();
		public static Color contentColor;
		internal static string nextControlName = "";
		internal static string focusedControl = "";

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.Draw("texture " + (image == null ? "null" : image.name) + " " + position);
		}

		public static void Label(Rect position, string text)
		{
			Engine.Draw("label \"" + text + "\" " + position + " " + contentColor);
		}

		public static void SetNextControlName(string name)
		{
			nextControlName = name;
		}

		public static string GetNameOfFocusedControl()
		{
			return focusedControl;
		}

		// the field under the last click has the focus and takes the text typed
		public static string TextField(Rect position, string text, int maxLength)
		{
			if (Engine.UnderClick(position))
			{
				focusedControl = nextControlName;
				// The typed text replaces the whole field, cut to maxLength, unlike Unity, where
				// keys edit at the cursor.
				if (Engine.typed != null) text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
				Engine.typed = null;
			}
			nextControlName = "";
			Engine.Draw("textfield \"" + text + "\" " + position);
			return text;
		}

		// a click on the bar moves it to that place
		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue)
		{
			if (Input.GetKeyDown("mouse 0") && Engine.UnderClick(position))
			{
				value = topValue + (Engine.click.y - position.y) / position.height * (bottomValue - topValue);
				value = Math.Min(value, bottomValue - size);
			}
			Engine.Draw("scrollbar " + value.ToString(CultureInfo.InvariantCulture) + " " + position);
			return value;
		}
	}

	public static class GUIUtility
	{
		// turns what is drawn next: nothing is drawn here
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x; this.y = y;
		}

		public static float Distance(Vector2 a, Vector2 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Matrix4x4
	{
		/// <summary>
		/// Has no elements here, unlike Unity's identity matrix with ones on its diagonal.
		/// </summary>
		public static Matrix4x4 identity;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color blue { get { return new Color(0, 0, 1, 1); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}
}
