// Plain stand-in for the Unity engine: rendering, input, GUI, resources, scenes and saved settings,
// each as far as the scripts use it. Nothing is drawn; the host reads what the stand-ins hold.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Keeps its points and widths in public fields for the host to read.
	/// </summary>
	public class LineRenderer : Component
	{
		public Vector3[] points = new Vector3[0];
		public float startWidth;
		public float endWidth;
		public bool useWorldSpace = true;

		public void SetVertexCount(int count)
		{
			Array.Resize(ref points, count);
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetPosition(int index, Vector3 position)
		{
			points[index] = position;
		}
	}

	/// <summary>
	/// An orthographic camera of one unit a pixel, centred on the screen.
	/// </summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(eye.x + position.x - Screen.width / 2f, eye.y + position.y - Screen.height / 2f, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 eye = transform.position;
			return new Vector3(position.x - eye.x + Screen.width / 2f, position.y - eye.y + Screen.height / 2f, position.z - eye.z);
		}
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static int width = 768;
		public static int height = 1280;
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

	public static class Time
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();

		public static float realtimeSinceStartup
		{
			get { return (float)clock.Elapsed.TotalSeconds; }
		}

		/// <summary>
		/// Seconds since the previous frame, set by the frame loop.
		/// </summary>
		public static float deltaTime;
	}

	public static class GUI
	{
		/// <summary>
		/// True in the OnGUI pass of the frame in which the host clicked inside position.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			if (Engine.click == null)
			{
				return false;
			}
			Vector2 at = Engine.click.Value;
			return at.x >= position.x && at.x < position.x + position.width
				&& at.y >= position.y && at.y < position.y + position.height;
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Reads Resources/PATH.prefab beside the program: a template object, not in the scene, with
		/// one component for each type name that the file lists, one a line; null without the file.
		/// </summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
			if (!File.Exists(file))
			{
				return null;
			}
			GameObject template = new GameObject(Path.GetFileName(path), false);
			foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
			{
				template.AddComponent(Type.GetType(line.Trim(), true));
			}
			return template;
		}
	}

	/// <summary>
	/// Done a frame after it was started.
	/// </summary>
	public class AsyncOperation
	{
		private readonly int doneFrame = Engine.frameCount + 1;

		public bool isDone
		{
			get { return Engine.frameCount >= doneFrame; }
		}
	}

	public static class Application
	{
		/// <summary>
		/// Scenes are not part of this stand-in: it loads nothing and logs the name that it was
		/// asked for.
		/// </summary>
		public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
		{
			Debug.Log("LoadLevelAdditiveAsync " + levelName);
			return new AsyncOperation();
		}
	}

	/// <summary>
	/// Saved in PlayerPrefs.txt beside the program, one key=value a line, and read back on first
	/// use.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static readonly Dictionary<string, string> values = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}
