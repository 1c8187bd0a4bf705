// The host: does Unity's part for the game's scripts. It starts a level (Levels.cs), runs frames on
// the keys typed on stdin, one line "FRAMES [NAME | NAME=VALUE]..." at a time, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {

	static void Main (string[] args) {
		// With the invariant culture, the "0.00" formats below always print a dot as the decimal
		// separator, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Levels.Register();
		// An optional first argument picks the starting level; without one, level 0, the title,
		// starts.
		Engine.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		Show();
		for (string line; (line = Console.ReadLine()) != null;) {
			if (line.Trim() == "") continue;
			if (!Play(line)) Console.Error.WriteLine("can't read: " + line);
			else Show();
		}
	}

	//--Holds the line's buttons and axes for its frames; false for a line it can't read
	public static bool Play (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A count of 0 is accepted: the keys are set and the screen is printed, but no frame runs.
		if (words.Length == 0 || !int.TryParse(words[0], out var frames) || frames < 0) return false;
		var held = new Dictionary<string, float>();
		foreach (var word in words.Skip(1)) {
			var k = word.Split('=');
			float value = 1;
			// Each word is NAME or NAME=VALUE: "Run" holds 1 and "Vertical=-1" holds -1. A word
			// such as "=1" or "a=b=c", or a value that is not a number, rejects the whole line. A
			// repeated name keeps its last value.
			if (k.Length > 2 || k[0] == "" || k.Length == 2 && !float.TryParse(k[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value)) return false;
			held[k[0]] = value;
		}
		// Input.held changes only once the whole line has parsed, so a rejected line leaves the
		// previous keys as they were.
		Input.held.Clear();
		foreach (var k in held) Input.held[k.Key] = k.Value;
		// Keys stay held for every frame of the line. Each Frame copies held into Input.before, so
		// GetButtonDown is true only in the first of them.
		for (int i = 0; i < frames; i++) Engine.Frame();
		return true;
	}

	static string On (bool on) => on ? "on" : "off";
	static string Of (Vector3 v) => $"({v.x:0.00}, {v.y:0.00}, {v.z:0.00})";

	/// <summary>
	/// TrailRenderer derives from Renderer, so its case must come first. Components with no case,
	/// such as Transform and the game's scripts, give null and are left out.
	/// </summary>
	static string Show (Component c) => c switch {
		tk2dSprite s => $"sprite a={s.color.a:0.00}",
		tk2dTextMesh t => $"text a={t.color.a:0.00}",
		tk2dSpriteAnimator a => "animator " + (a.Playing ? "playing" : "still"),
		TrailRenderer t => $"trail {On(t.enabled)} {t.time:0.00}s",
		Renderer r => "renderer " + On(r.enabled),
		Collider k => "collider " + On(k.enabled),
		Collider2D k => "collider " + On(k.enabled),
		Camera k => "camera " + On(k.enabled),
		AudioSource a => $"audio {(a.isPlaying ? "playing" : "off")} vol {a.volume:0.00}",
		Animation a => "playing " + string.Join(",", a.clips.Where(s => s.Value.enabled).Select(s => s.Key)),
		Rigidbody b => "v=" + Of(b.velocity),
		Rigidbody2D b => "v=" + Of(b.velocity),
		_ => null
	};

	static void Show () {
		Console.WriteLine($"== level {Application.loadedLevel}, frame {Engine.frame}");
		foreach (var go in Engine.objects) {
			var t = go.transform;
			var scale = t.localScale.x == 1 ? "" : $" scale {t.localScale.x:0.000}";
			var parts = go.components.Select(Show).Where(s => s != null);
			Console.WriteLine($"{go.name} [{go.tag}] at {Of(t.position)} turned {Of(t.eulerAngles)}{scale} | {string.Join(" | ", parts)}");
		}
	}
}
