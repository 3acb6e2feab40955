// Stands in for the Unity engine: time, screen, input, device, saved preferences, resources and the application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public const float FrameTime = 0.02f;

		public static float deltaTime { get { return FrameTime; } }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;

		public static int height { get; internal set; } = 768;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class SystemInfo
	{
		public static bool supportsGyroscope { get; internal set; }
	}

	/// <summary>
	/// Saved values, kept in the file the host names so that a restart keeps them; in memory only
	/// when it names none.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		private static string file;

		internal static void Open(string path)
		{
			values.Clear();
			file = path;
			if (file != null && File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					string[] parts = line.Split('\t');
					values[Uri.UnescapeDataString(parts[0])] = Uri.UnescapeDataString(parts[1]);
				}
			}
		}

		private static void Set(string key, string value)
		{
			values[key] = value;
			if (file != null)
			{
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, string> pair in values)
				{
					lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(pair.Value));
				}
				File.WriteAllLines(file, lines);
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string value;
			return values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string value;
			return values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set(key, value);
		}

		public static void DeleteAll()
		{
			values.Clear();
			if (file != null && File.Exists(file))
			{
				File.Delete(file);
			}
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>
		/// The object the host registered under that path, or null.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) && systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
		}

		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Application
	{
		internal static string pendingLevel;

		public static string loadedLevelName { get; internal set; } = string.Empty;

		/// <summary>
		/// The scene is loaded at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		/// <summary>
		/// No browser here: the URL is recorded and printed.
		/// </summary>
		public static void OpenURL(string url)
		{
			EngineHost.OpenedUrls.Add(url);
			Console.WriteLine("open " + url);
		}

		public static void Quit()
		{
			EngineHost.QuitRequested = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public enum EventType
	{
		Repaint
	}

	/// <summary>
	/// The event of the GUI pass. The stand-in runs one pass a frame, a repaint.
	/// </summary>
	public class Event
	{
		public static Event current = new Event();

		public EventType type = EventType.Repaint;
	}
}
