// Stand-in for Unity 4's UnityEngine (not Unity): device, input set by the host, PlayerPrefs, log, GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
	}

	public static class Screen {
		public static int width, height;
		public static float dpi;
		public static bool lockCursor;
	}

	public static class Handheld {
		/// <summary>
		/// Only writes a log line here, unlike Unity, which vibrates the device.
		/// </summary>
		public static void Vibrate(){ Debug.Log("Handheld.Vibrate"); }
	}

	public static class Debug {
		public static void Log(object message){ Write("" + message); }
		/// <summary>
		/// Adds an "Error: " prefix to the text, which Unity does not do.
		/// </summary>
		public static void LogError(object message){ Write("Error: " + message); }

		static void Write(string line){
			EngineHost.Log.Add(line);
			Console.WriteLine(line);
		}
	}

	/// <summary>Kept as key=value lines in the file that PLAYERPREFS_FILE names, else PlayerPrefs.txt.</summary>
	public static class PlayerPrefs {
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Read(){
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if(File.Exists(FilePath))
				foreach(string line in File.ReadAllLines(FilePath)){
					int i = line.IndexOf('=');
					prefs[line.Substring(0, i)] = line.Substring(i + 1);
				}
			return prefs;
		}

		static string Get(string key){
			string value;
			return Read().TryGetValue(key, out value) ? value : null;
		}

		static void Set(string key, IFormattable value){
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString(null, CultureInfo.InvariantCulture);
			File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key, int defaultValue){ string v = Get(key); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static float GetFloat(string key, float defaultValue){ string v = Get(key); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value){ Set(key, value); }
		public static void SetFloat(string key, float value){ Set(key, value); }
	}

	public static class GUI {
		public static void Box(Rect position, string text){ EngineHost.Drawn.Add("Box " + position + " " + text); }
	}

	public static class GUILayout {
		public static void Label(string text){ EngineHost.Drawn.Add("Label " + text); }
	}
}
