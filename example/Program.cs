// The host's part that the engine plays: loads scene "s" (the bird game) or "nuts" (the nut game),
// puts in the touches and keys read from standard input, one command a line, and shows the screen
// as text after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "s");
		Show();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			if (Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries))) Show();
	}

	static bool Command(string[] words)
	{
		var culture = CultureInfo.InvariantCulture;
		if (words.Length == 3 && words[0] == "tap" && float.TryParse(words[1], NumberStyles.Float, culture, out var x)
			&& float.TryParse(words[2], NumberStyles.Float, culture, out var y))
			Host.Touch(x, y);
		else if (words.Length == 2 && words[0] == "tap")
		{
			if (!Tap(words[1]))
			{
				Console.WriteLine("nothing on screen is named " + words[1]);
				return false;
			}
		}
		else if (words.Length == 2 && words[0] == "key" && words[1] == "escape")
			Host.Key(KeyCode.Escape);
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, culture, out var seconds))
		{
			Host.Run(seconds);
			return true;
		}
		else
		{
			Console.WriteLine("unknown command: " + string.Join(" ", words));
			return false;
		}
		Host.Run(0.02f);
		return true;
	}

	/// <summary>Puts in a touch, for the next frame, at the centre of the first active object of that name that is on screen.</summary>
	public static bool Tap(string name)
	{
		foreach (var go in Host.Objects.Where(o => o.name == name && o.activeInHierarchy).ToList())
		{
			var p = go.transform.position;
			var gui = go.GetComponent<GUIText>() != null || go.GetComponent<GUITexture>() != null;
			var s = gui ? new Vector3(p.x * Screen.width, p.y * Screen.height, 0) : Camera.main.WorldToScreenPoint(p);
			if (s.x < 0 || s.x > Screen.width || s.y < 0 || s.y > Screen.height) continue;
			Host.Touch(s.x, s.y);
			return true;
		}
		return false;
	}

	/// <summary>The time, each shown GUIText and GUITexture, then the other active objects, with the position of each that has a box.</summary>
	static void Show()
	{
		Console.WriteLine(FormattableString.Invariant($"-- {Time.time:0.00} s"));
		var others = new List<string>();
		foreach (var go in Host.Objects.Where(o => o.activeInHierarchy))
		{
			var text = go.GetComponent<GUIText>();
			var texture = go.GetComponent<GUITexture>();
			if (text != null && text.enabled) Console.WriteLine($"   {go.name}: {text.text}");
			if (texture != null && texture.enabled) Console.WriteLine($"   {go.name} [{texture.texture?.name}]");
			if (text == null && texture == null)
				others.Add(go.GetComponent<Collider>() != null || go.GetComponent<Collider2D>() != null ? go.name + " " + go.transform.position : go.name);
		}
		Console.WriteLine("   " + string.Join(", ", others));
	}
}
