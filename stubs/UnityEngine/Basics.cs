// Stand-in for the Unity engine's value types, static services and attributes (UnityEngine and
// UnityEngine.SceneManagement): called members only.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static float Distance(Vector2 a, Vector2 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		internal static Vector2 Lerp(Vector2 a, Vector2 b, float t) { return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t); }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>Not clamped: the scripts store 255 in a component.</summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color green { get { return new Color(0f, 1f, 0f, 1f); } }

		public static Color yellow { get { return new Color(1f, 0.92156863f, 0.015686275f, 1f); } }
	}

	public static class ColorUtility
	{
		/// <summary>Reads "#RRGGBB".</summary>
		public static bool TryParseHtmlString(string htmlString, out Color color)
		{
			color = new Color(0f, 0f, 0f, 0f);
			if (htmlString == null || !htmlString.StartsWith("#")) return false;
			string hex = htmlString.Substring(1);
			uint v;
			// Unity also accepts #RGB, #RGBA, #RRGGBBAA and color names such as red, but this stub
			// accepts exactly six hex digits after the '#' and rejects everything else.
			if (hex.Length != 6 || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v)) return false;
			color = new Color((v >> 16) / 255f, ((v >> 8) & 0xff) / 255f, (v & 0xff) / 255f, 1f);
			return true;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
	}

	public static class Random
	{
		/// <summary>
		/// Unity seeds its generator differently on each start, but this stub uses the fixed seed
		/// 1, so every run draws the same numbers.
		/// </summary>
		static readonly System.Random random = new System.Random(1);

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
	}

	/// <summary>Simulated time: each frame is Engine.FrameTime long.</summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
		internal static int frameCount;
		/// <summary>
		/// Unity returns wall-clock seconds since startup, but here it is the simulated time, which
		/// advances by one FrameTime per frame.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }

		public static void LogError(object message) { Console.Error.WriteLine("ERROR: " + message); }
	}

	public static class Application
	{
		/// <summary>GAME_DATA_DIR, else a folder under the user's home.</summary>
		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
				{
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Lanvavan");
				}
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		/// <summary>
		/// Unity reports true while the splash screen is showing, but this stub always returns
		/// false.
		/// </summary>
		[Obsolete("Use SplashScreen.isFinished instead.")]
		public static bool isShowingSplashScreen { get { return false; } }
	}

	/// <summary>The host sets a press for one frame when it clicks.</summary>
	public static class Input
	{
		internal static int pressedFrame = -1;

		public static Vector3 mousePosition { get; internal set; }

		/// <summary>
		/// Unity also reports button 1 and button 2, but here only button 0 can ever read as
		/// pressed.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressedFrame == Time.frameCount; }
	}

	public enum TextureFormat { RGBA32 = 4 }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public sealed class HideInInspector : Attribute { }

	public abstract class PropertyAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public sealed class ExecuteInEditMode : Attribute { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine { }

	public class AsyncOperation { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		readonly string m_name;

		internal Scene(string name) { m_name = name; }

		public string name { get { var s = Engine.FindScene(m_name); return s != null ? s.name : m_name; } }

		public bool isLoaded { get { return m_name != null && Engine.FindScene(m_name) != null; } }
	}

	/// <summary>Loads take effect at the start of the next frame, from the builders the host registered.</summary>
	public static class SceneManager
	{
		public static Scene GetSceneByName(string name) { return new Scene(name); }

		public static Scene GetActiveScene() { return new Scene(Engine.ActiveSceneData != null ? Engine.ActiveSceneData.name : null); }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

		public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.RequestLoad(sceneName, mode); }

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			Engine.RequestUnload(sceneName);
			return new AsyncOperation();
		}
	}
}
