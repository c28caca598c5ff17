// Stand-in for the Unity engine, which is not on these machines: only the types and members that
// src/ calls, and the taps, keys and level that player/ and tests/ set and read. It draws, plays
// and opens nothing; each effect prints one short line on standard output instead.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Assets and scene objects are blank placeholders that carry only a name.
	public class Object
	{
		public string name;

		public override string ToString() => name ?? "(unnamed)";
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class AudioClip : Object { }

	public class GUISkin : Object { }

	public class GUIStyle : Object { }

	public record struct Color(float r, float g, float b, float a);

	public record struct Rect(float x, float y, float width, float height)
	{
		public override string ToString() => $"at ({x:0}, {y:0}) size {width:0}x{height:0}";
	}

	public class Material : Object
	{
		private Color current;

		public Material(Color color = default) => current = color;

		public Color color
		{
			get => current;
			set { current = value; Console.WriteLine(name + " recoloured " + value); }
		}
	}

	public class Renderer
	{
		public Material material = new Material();
	}

	public class GameObject : Object
	{
		private bool shown;

		public readonly Renderer renderer = new Renderer();

		public bool active
		{
			get => shown;
			set { shown = value; Console.WriteLine(name + (value ? " shown" : " hidden")); }
		}
	}

	public class AudioSource : Object
	{
		private bool muted;

		public bool mute
		{
			get => muted;
			set { muted = value; Console.WriteLine(name + (value ? " muted" : " unmuted")); }
		}

		public void Play() => Console.WriteLine(name + " plays");

		public void Stop() => Console.WriteLine(name + " stops");

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => Console.WriteLine(name + " plays " + clip + " once" + (muted ? ", muted" : ""));
	}

	public class MonoBehaviour
	{
		public AudioSource audio;

		// There is no clock here: each step of the coroutine runs at once.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public enum KeyCode { Escape }

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Screen
	{
		public static int width => 1280;

		public static int height => 720;
	}

	public static class Input
	{
		// This frame's tap (pixels, origin top-left) and key, set from outside and cleared after the frame.
		public static (float x, float y)? tap;

		public static KeyCode? key;

		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			if (image != null)
				Console.WriteLine("draw " + image + " " + position);
		}

		// The first button that holds this frame's tap takes it.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Console.WriteLine("button " + style + text + " " + position);
			if (Input.tap is not { } tap || tap.x < position.x || tap.y < position.y
				|| tap.x >= position.x + position.width || tap.y >= position.y + position.height)
				return false;
			Input.tap = null;
			return true;
		}
	}

	public static class Application
	{
		// What the scripts asked for, read by whoever runs them.
		public static object levelAsked;

		public static bool quitAsked;

		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name) => Ask(name);

		public static void LoadLevelAsync(int index) => Ask(index);

		private static void Ask(object level)
		{
			levelAsked = level;
			Console.WriteLine("load level " + level);
		}

		public static void Quit()
		{
			quitAsked = true;
			Console.WriteLine("quit");
		}

		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class Handheld
	{
		private static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle indicatorStyle) => style = indicatorStyle;

		public static void StartActivityIndicator() => Console.WriteLine("activity indicator " + style + " started");
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("log " + message);
	}

	// Kept in a plain text file in the working folder, a key=value line each, as a phone keeps them.
	public static class PlayerPrefs
	{
		private const string file = "PlayerPrefs.txt";

		private static readonly Dictionary<string, string> prefs = File.Exists(file)
			? File.ReadLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
			: new Dictionary<string, string>();

		public static string GetString(string key) => prefs.GetValueOrDefault(key, "");

		public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
			Console.WriteLine("pref " + key + " = " + value);
		}

		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void Save() => File.WriteAllLines(file, prefs.Select(pair => pair.Key + "=" + pair.Value));

		public static void DeleteAll() => prefs.Clear();
	}
}
