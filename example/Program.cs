// The example: starts the game on the Unity stand-in and does the host's part. It saves the level
// as the game's level menu would, builds the named scene, runs its frames and feeds it the player's
// input, one line at a time from standard input:
//   wait SECONDS | click NAME | key KEYCODE | drag NAME DX DY | release | hit NAME OTHER | leave NAME OTHER
// (a name with spaces goes in double quotes). After each line it prints what the scripts logged,
// the sounds played, plug-in calls, level loads and exceptions, then what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>The player's hand on the screen: clicks and drags on objects, through the cameras that show them.</summary>
public static class Player {
	/// <summary>Where the object shows, through the enabled camera of highest depth that shows it.</summary>
	public static Vector3 ScreenPoint(GameObject target) {
		foreach (Camera cam in Host.SceneObjects.Where(g => g.activeInHierarchy && g.camera != null).Select(g => g.camera).Where(c => c.enabled).OrderByDescending(c => c.depth)) {
			Vector3 p = cam.WorldToScreenPoint(target.transform.position);
			if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height) return p;
		}
		throw new InvalidOperationException(target.name + " is on no camera");
	}

	public static void Click(GameObject target) {
		Host.MouseDown(ScreenPoint(target));
		Host.Step();
		Host.MouseUp();
		Host.Step();
	}

	/// <summary>Presses on the object, moves dx, dy pixels and holds.</summary>
	public static void Drag(GameObject target, float dx, float dy) {
		Vector3 p = ScreenPoint(target);
		Host.MouseDown(p);
		Host.Step();
		Host.MoveMouse(p + new Vector3(dx, dy, 0));
		Host.Step();
	}

	public static void Release() {
		Host.MouseUp();
		Host.Step();
	}
}

static class Program {
	static readonly List<string> heard = new List<string>();
	static Dictionary<string, string> seen = new Dictionary<string, string>();
	static bool over;

	static int Main(string[] args) {
		string scene = args.Length > 0 ? args[0] : "GamePlay";
		int level = args.Length > 1 ? int.Parse(args[1]) : 1;
		Host.Reset();
		Host.Print = heard.Add;
		Host.LevelLoaded = name => {
			seen.Clear();
			over = !Scenes.Build(name);
		};
		PlayerPrefs.SetInt("Level", level);
		if (!Scenes.Build(scene)) {
			Console.Error.WriteLine("no scene " + scene + "; there are ViewScene, Tutorial, GamePlay and Mainmenu2");
			return 2;
		}
		Console.WriteLine("scene " + scene + ", level " + level);
		Host.Step();
		Report();
		string line;
		while (!over && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0 || line.StartsWith("#")) continue;
			Console.WriteLine("> " + line);
			try {
				Do(Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray());
			} catch (Exception e) when (e is InvalidOperationException || e is FormatException || e is ArgumentException || e is IndexOutOfRangeException) {
				Console.WriteLine("  " + e.Message);
			}
			Report();
		}
		Console.WriteLine(over ? "Game Over: " + PlayerPrefs.GetString("GameOver") + ", scoreValue " + PlayerPrefs.GetInt("scoreValue") + ", newscoreValue " + PlayerPrefs.GetInt("newscoreValue") : "end of input");
		return 0;
	}

	static void Do(string[] words) {
		switch (words[0]) {
		case "wait": Host.Run(Number(words[1])); break;
		case "click": Player.Click(Find(words[1])); break;
		case "key":
			Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
			Host.Step();
			break;
		case "drag": Player.Drag(Find(words[1]), Number(words[2]), Number(words[3])); break;
		case "release": Player.Release(); break;
		case "hit": Host.Hit(Body(words[1]), Body(words[2])); break;
		case "leave": Host.Leave(Body(words[1]), Body(words[2])); break;
		default: throw new InvalidOperationException("commands: wait SECONDS | click NAME | key KEYCODE | drag NAME DX DY | release | hit NAME OTHER | leave NAME OTHER");
		}
	}

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	static GameObject Find(string name) {
		GameObject g = GameObject.Find(name);
		if (g == null) throw new InvalidOperationException("no active object named " + name);
		return g;
	}

	static GameObject Body(string name) {
		GameObject g = Find(name);
		if (g.collider == null) throw new InvalidOperationException(name + " has no collider");
		return g;
	}

	/// <summary>Prints what was heard, once a line with its count, then what changed on screen.</summary>
	static void Report() {
		foreach (IGrouping<string, string> said in heard.GroupBy(l => l)) Console.WriteLine("  " + said.Key + (said.Count() > 1 ? "  (x" + said.Count() + ")" : ""));
		heard.Clear();
		var now = new Dictionary<string, string>();
		foreach (GameObject g in Host.SceneObjects) {
			now[g.name + " shown"] = g.activeInHierarchy ? "yes" : "no";
			if (g.camera != null) now[g.name + " camera"] = g.camera.enabled ? "on" : "off";
			if (g.GetComponent<TextMesh>() != null) now[g.name + " text"] = "'" + g.GetComponent<TextMesh>().text.Replace("\n", " ") + "'";
			if (g.animation != null) now[g.name + " plays"] = Host.PlayingClips(g.animation);
			if (g.GetComponent<DialogButton>() != null) now[g.name + " button"] = g.GetComponent<DialogButton>().enabled && g.collider.enabled ? "on" : "off";
			if (g.tag == "Enemy" || g.name == "Tiger") now[g.name + " at"] = g.transform.position + " facing " + Math.Round(g.transform.rotation.eulerAngles.y) + "°";
		}
		now["GUI draws"] = string.Join(", ", GUI.drawn.Select(d => d.Value.name + " " + Math.Round(d.Key.x) + "," + Math.Round(d.Key.y) + " " + Math.Round(d.Key.width) + "x" + Math.Round(d.Key.height)));
		foreach (KeyValuePair<string, string> fact in now) {
			string before;
			if (seen.Count > 0 && (!seen.TryGetValue(fact.Key, out before) || before != fact.Value)) Console.WriteLine("  " + fact.Key + ": " + (before ?? "-") + " -> " + fact.Value);
		}
		foreach (string gone in seen.Keys.Where(k => k.EndsWith(" shown") && !now.ContainsKey(k))) Console.WriteLine("  " + gone.Replace(" shown", "") + ": gone");
		seen = now;
	}
}
