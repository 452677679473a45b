// Stand-in for Unity's UnityEngine (Unity 4): Application, PlayerPrefs (kept in a file) and the Android calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(int index) => Load(index, index);
		public static void LoadLevel(string name) => Load(Host.scenes.FindIndex(s => s.name == name), name);
		/// <summary>
		/// Only logs the URL; Unity opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Opening " + url);

		public static void Quit()
		{
			Debug.Log("Quit");
			Host.quit = true;
		}

		static void Load(int index, object scene)
		{
			if (index < 0 || index >= Host.scenes.Count)
				Debug.Log($"Scene '{scene}' couldn't be loaded: it is not in the build's scene list");
			else
				Host.pendingScene = index;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>Host side: the file the preferences are kept in.</summary>
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "JaltaDor", "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		internal static void Forget() => values = null;
		public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) ? int.Parse(value) : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value.ToString();
		public static string GetString(string key, string defaultValue) => Values.GetValueOrDefault(key, defaultValue);

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		/// <summary>
		/// Both calls do nothing in this stub, whereas Unity on a handheld device sets and shows
		/// the system activity spinner.
		/// </summary>
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
		public static void StartActivityIndicator() { }
	}

	public class AndroidJavaObject { }

	public class AndroidJavaClass : AndroidJavaObject { }
}
