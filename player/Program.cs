// The start: does the engine's part for the scripts in src/. It builds a level's scene with blank
// placeholders and calls Start, then runs one frame (Update, then OnGUI) per line of standard input.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		var scene = Load(0);
		for (string line; scene != null && (line = Console.ReadLine()) != null;)
			scene = Frame(scene, line);
		PlayerPrefs.Save();
	}

	// Level 0 is the menu and level 1 "Car Selection"; level 2, the race, is not part of this code.
	public static MonoBehaviour Load(object level)
	{
		Application.levelAsked = null;
		MonoBehaviour scene = level switch { 0 => MenuScene(), 1 or "Car Selection" => CarSelectionScene(), _ => null };
		if (scene == null)
			Console.WriteLine("level " + level + " is not part of this code: the run ends");
		else
			((dynamic)scene).Start();
		return scene;
	}

	// "click X Y" taps pixel (X, Y), origin top-left; "key Escape" presses Escape; any other line does neither.
	// Returns the scene of the next frame, or null when the run ends.
	public static MonoBehaviour Frame(MonoBehaviour scene, string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words is ["click", var x, var y])
			Input.tap = (float.Parse(x), float.Parse(y));
		if (words is ["key", var key])
			Input.key = Enum.Parse<KeyCode>(key);
		((dynamic)scene).Update();
		((dynamic)scene).OnGUI();
		Input.tap = null;
		Input.key = null;
		if (Application.quitAsked)
			return null;
		return Application.levelAsked == null ? scene : Load(Application.levelAsked);
	}

	public static Menu MenuScene() => Fill(new Menu());

	public static CarSelectionGUI CarSelectionScene()
	{
		var scene = Fill(new CarSelectionGUI());
		scene.carParameters = Enumerable.Range(0, 4).Select(i => new Texture { name = "carParameters" + i }).ToArray();
		scene.cars = Objects("car");
		scene.body = Objects("body");
		scene.colors = new[]
		{
			new Material(new Color(0, 0, 1, 1)) { name = "blue" },
			new Material(new Color(0.82f, 0.41f, 0.12f, 1)) { name = "chocolate" },
			new Material(new Color(0, 1, 1, 1)) { name = "cyan" },
			new Material(new Color(0, 1, 0, 1)) { name = "green" },
			new Material(new Color(1, 0, 1, 1)) { name = "magenta" },
			new Material(new Color(1, 0.5f, 0, 1)) { name = "orange" },
			new Material(new Color(1, 0.75f, 0.8f, 1)) { name = "pink" },
			new Material(new Color(1, 0, 0, 1)) { name = "red" },
			new Material(new Color(1, 1, 0, 1)) { name = "yellow" },
		};
		// The scene's music plays as it loads; Start mutes it or not.
		scene.musicSource.Play();
		return scene;
	}

	// Four hidden objects, each with a material of its own.
	private static GameObject[] Objects(string name) =>
		Enumerable.Range(0, 4).Select(i => new GameObject { name = name + i, renderer = { material = { name = name + i } } }).ToArray();

	// Each public asset, style, clip, source or object field gets a blank placeholder named after the field.
	private static T Fill<T>(T script) where T : MonoBehaviour
	{
		foreach (var field in typeof(T).GetFields().Where(field => field.FieldType.IsSubclassOf(typeof(UnityEngine.Object))))
		{
			var placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
			placeholder.name = field.Name;
			field.SetValue(script, placeholder);
		}
		return script;
	}
}
