// A stand-in for the Unity engine: input, time, screen, application, yield instructions, settings,
// PlayerPrefs, Debug, GUI, Resources and the (absent) Android device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	/// <summary>
	/// The members are numbered from zero here, unlike Unity, where for example Escape is 27, so
	/// casting these values to int gives different numbers than Unity.
	/// </summary>
	public enum KeyCode { None, Escape, UpArrow, DownArrow, RightArrow, LeftArrow, JoystickButton0, JoystickButton1 }

	// Fed by Host.AddTouch / PressKey / MouseUp; what was queued is current for one frame.
	public static class Input
	{
		public static int touchCount { get { return Host.touches.Count; } }
		public static Touch GetTouch(int index) { return Host.touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
		public static bool GetMouseButtonUp(int button) { return Host.mouseUps.Contains(button); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float deltaTime { get { return Host.FrameTime * timeScale; } }
	}

	public static class Screen
	{
		public static int width { get { return Host.ScreenWidth; } }
		public static int height { get { return Host.ScreenHeight; } }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static string loadedLevelName { get; internal set; }
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Host.pendingLoad = levelName;
			return Host.pendingOp = new AsyncOperation();
		}
		public static void Quit()
		{
			Host.QuitRequested = true;
			PlayerPrefs.Save();
		}
	}

	public class YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal bool done;
	}

	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }

	public static class QualitySettings
	{
		public static BlendWeights blendWeights = BlendWeights.FourBones;
		public static float lodBias = 1f;
	}

	// Kept in memory as text; loaded from Host.PlayerPrefsPath on first use, written by Save (one key<TAB>value
	// line each, with \\, \t and \n escaped).
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string loadedFrom;

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFrom != Host.PlayerPrefsPath)
				{
					values.Clear();
					loadedFrom = Host.PlayerPrefsPath;
					if (loadedFrom != null && File.Exists(loadedFrom))
						foreach (string line in File.ReadAllLines(loadedFrom))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
						}
				}
				return values;
			}
		}

		internal static void Clear() { values.Clear(); loadedFrom = null; }

		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c; }
				b.Append(c);
			}
			return b.ToString();
		}

		public static void Save()
		{
			if (Host.PlayerPrefsPath == null) return;
			StringBuilder b = new StringBuilder();
			foreach (KeyValuePair<string, string> kv in Values)
				b.Append(kv.Key).Append('\t').Append(kv.Value.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n")).Append('\n');
			File.WriteAllText(Host.PlayerPrefsPath, b.ToString());
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static int GetInt(string key, int defaultValue)
		{
			int i;
			// Ints are kept as text and parsed here, so a value stored with SetString("5") reads
			// back as 5; Unity keeps typed values and returns the default when the key holds a
			// string.
			return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
	}

	// Messages go to standard error.
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	// GUI.Label is recorded for Host.Dump under the object whose OnGUI called it.
	public static class GUI
	{
		public static void Label(Rect position, string text) { Host.labels.Add(new KeyValuePair<GameObject, string>(Host.guiOwner, text)); }
	}

	// Prefabs and textures registered by the start (Host.RegisterPrefab / RegisterTexture); anything else is null.
	public static class Resources
	{
		public static Object Load(string path)
		{
			Object o;
			if (Host.loaded.TryGetValue(path, out o)) return o;
			Func<GameObject> build;
			if (Host.prefabs.TryGetValue(path, out build))
			{
				GameObject handle = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
				handle.prefabBuild = build;
				o = handle;
			}
			else if (Host.textures.TryGetValue(path, out o)) return o;
			if (o != null) Host.loaded[path] = o;
			return o;
		}
	}

	// There is no Android device here: statics and calls answer default (currentActivity is null).
	public class AndroidJavaObject
	{
		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) { return default(T); }
		public T GetStatic<T>(string fieldName) { return default(T); }
		public void CallStatic(string methodName, params object[] args) { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
