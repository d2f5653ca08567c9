// Stand-in for UnityEngine's small services: Debug, Time, Screen, Input, Application, PlayerPrefs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		/// <summary>
		/// Prints to standard output with an "Error: " prefix, not to Unity's console as an error
		/// entry.
		/// </summary>
		public static void LogError(object message) { Console.Out.WriteLine("Error: " + message); }
		public static void LogFormat(string format, params object[] args) { Console.Out.WriteLine(string.Format(format, args)); }
	}

	public static class Time
	{
		public static float time { get { return (float)Host.now; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1080;
		public static int height { get; internal set; } = 1920;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// <summary>
		/// Only button 0 is ever reported; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouse_now; }
		public static bool GetKeyDown(KeyCode key) { return Host.key_now == key; }
	}

	public static class Application
	{
		public static void Quit() { Host.quit_requested = true; }
		public static void OpenURL(string url) { Host.opened_url = url; }
	}

	// Kept in memory for the run; Host.clear empties it.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
	}
}
