// Stand-in for Unity's static services: Time, Input, Screen, GUI, PlayerPrefs (in memory),
// Application, Debug, WWW (reads a local file) and SceneManager (loads through StandIn.Engine).
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public class GUIStyle { }

	public static class GUI
	{
		public static Color color = Color.white;

		// GUI rects count from the top-left corner, touches from the bottom-left.
		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			// Only a touch that ended inside the rect counts, and nothing is drawn; Unity's
			// GUI.Button draws itself and answers mouse events during OnGUI.
			foreach (Touch t in Input.touches)
				if (t.phase == TouchPhase.Ended && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y))) return true;
			return false;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
		/// <summary>
		/// Does nothing here, so values live only in the dictionary; Unity writes them to disk.
		/// </summary>
		public static void Save() { }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static bool isPlaying { get { return true; } }
		public static string streamingAssetsPath = Path.Combine(System.AppContext.BaseDirectory, "StreamingAssets");
	}

	public static class Debug
	{
		public static void Log(object message) { StandIn.Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	// Reads a local file at once; isDone stays false for a file that is not there.
	public class WWW
	{
		readonly string path;
		public WWW(string url) { path = url.StartsWith("file://") ? url.Substring(7) : url; }
		public bool isDone { get { return File.Exists(path); } }
		public Texture2D texture
		{
			get
			{
				byte[] png = isDone ? File.ReadAllBytes(path) : new byte[0];
				// Only width and height are read, from the PNG header at bytes 16 and 20, and no
				// pixels are decoded, unlike Unity.
				Texture2D t = png.Length >= 24 ? new Texture2D(BigEndian(png, 16), BigEndian(png, 20)) : new Texture2D(8, 8);
				t.name = Path.GetFileNameWithoutExtension(path);
				return t;
			}
		}
		static int BigEndian(byte[] b, int i) { return b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3]; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame.
		public static void LoadScene(int sceneBuildIndex) { StandIn.Engine.pendingScene = sceneBuildIndex; }
	}
}
