/*
 * Drives the game from standard input: Main boots once, then passes each line to Execute until a
 * quit is requested or input ends. Boot sets Scenes.Build as EngineLoop's scene builder before any
 * scene loads. Execute splits off the command word, runs it through Run and then one engine frame.
 * Commands that name objects reach them through Find, which searches active objects only.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Starts the game and runs its frames: builds the first scene, loads the main menu, then takes
/// one typed command a line, each followed by one frame.
/// </summary>
public static class Host
{
	public static void Main(string[] args)
	{
		// The first argument, when given, is the settings address; with none, BuildFirst marks the
		// ad settings as local.
		Boot(args.Length > 0 ? args[0] : null);
		string line;
		while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null) Execute(line);
	}

	public static void Boot(string settingsAddress)
	{
		EngineLoop.sceneBuilder = Scenes.Build;
		Scenes.BuildFirst(settingsAddress);
		Application.LoadLevel("MainMenuScene");
		for (int i = 0; i < 3; i++) EngineLoop.Frame();
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A blank line runs no frame.
		if (words.Length == 0) return;
		string rest = line.Trim().Substring(words[0].Length).Trim();
		try
		{
			Run(words, rest);
		}
		catch (Exception e)
		{
			Console.WriteLine("cannot do: " + line + " (" + e.Message + ")");
		}
		// The frame runs even after a failed command, so every non-blank line advances the game by
		// one frame.
		EngineLoop.Frame();
	}

	private static void Run(string[] words, string rest)
	{
		switch (words[0])
		{
			case "click": Send(rest, "OnClick", null); break;
			case "press": Send(rest, "OnPress", true); break;
			case "release": Send(rest, "OnPress", false); break;
			case "gui": GUIHost.Press(rest); break;
			case "key": Input.HoldKey(Enum.Parse<KeyCode>(rest)); break;
			case "touch":
				Input.AddTouch(new Touch
				{
					position = new Vector2(Number(words[1]), Number(words[2])),
					phase = Enum.Parse<TouchPhase>(words[3]),
					fingerId = words.Length > 4 ? int.Parse(words[4]) : 0,
					tapCount = 1
				});
				break;
			case "wait":
				// Counts from 1 because Execute adds one more frame: wait 1 runs 29 frames here
				// plus that one, 30 in all, and wait 0 runs only Execute's frame.
				for (int i = 1; i < Math.Round(Number(rest) * 30); i++) EngineLoop.Frame();
				break;
			case "set":
				if (words.Length == 3) { Inspector.SetStatic(words[1], words[2]); break; }
				// The object's name is every word between the command and the last two, so set
				// Main Camera score_local 2 sets score_local of Main Camera to 2.
				GameObject target = Find(string.Join(" ", words.Skip(1).Take(words.Length - 3)));
				if (target != null) Inspector.Set(target, words[words.Length - 2], words[words.Length - 1]);
				break;
			case "get":
				if (words.Length == 2) { Console.WriteLine(rest + " = " + Inspector.GetStatic(words[1])); break; }
				GameObject of = Find(string.Join(" ", words.Skip(1).Take(words.Length - 2)));
				string text = of == null ? null : Inspector.Get(of, words[words.Length - 1]);
				if (text != null) Console.WriteLine(rest + " = " + text);
				break;
			case "show":
				foreach (GameObject root in EngineLoop.Roots()) Show(root.transform, "");
				break;
			case "quit": Application.Quit(); break;
			default: Console.WriteLine("unknown command: " + words[0]); break;
		}
	}

	private static float Number(string text)
	{
		// Invariant culture, so 1.5 parses the same whatever the machine's locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	private static void Send(string name, string message, object value)
	{
		GameObject go = Find(name);
		if (go != null) go.SendMessage(message, value);
	}

	/// <summary>The active object of that name, or path A/B; the newest one where there are several.</summary>
	public static GameObject Find(string path)
	{
		foreach (GameObject root in EngineLoop.Roots().Reverse())
		{
			GameObject found = Find(root.transform, path.Split('/'));
			if (found != null) return found;
		}
		Console.WriteLine("no object named " + path);
		return null;
	}

	private static GameObject Find(Transform t, string[] path)
	{
		// An inactive object hides its whole subtree. Children are tried last first and before the
		// object itself, so a matching descendant wins over a matching ancestor.
		if (!t.gameObject.activeSelf) return null;
		for (int i = t.childCount - 1; i >= 0; i--)
		{
			GameObject found = Find(t.GetChild(i), path);
			if (found != null) return found;
		}
		Transform at = t;
		// The path is matched upward from this object, so it need only end here: HUD/PassButton
		// matches a PassButton whose parent is HUD, wherever HUD sits. A path longer than the
		// chain of parents reaches null and fails.
		for (int i = path.Length - 1; i >= 0; i--, at = at.parent)
			if (at == null || at.gameObject.name != path[i]) return null;
		return t.gameObject;
	}

	private static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		string line = indent + t.gameObject.name;
		line += Differing(" position=", t.position, Vector3.zero) + Differing(" rotation=", t.eulerAngles, Vector3.zero)
			+ Differing(" scale=", t.localScale, Vector3.one);
		UILabel label = t.GetComponent<UILabel>();
		if (label) line += " \"" + label.text + "\"";
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite) line += " sprite=" + sprite.spriteName + (sprite.alpha == 1 ? "" : " alpha=" + sprite.alpha);
		UIButton button = t.GetComponent<UIButton>();
		if (button && button.normalSprite != string.Empty) line += " button=" + button.normalSprite;
		UISlider slider = t.GetComponent<UISlider>();
		if (slider) line += " slider=" + slider.value.ToString("0.##", CultureInfo.InvariantCulture);
		GUITexture texture = t.GetComponent<GUITexture>();
		if (texture) line += " inset=" + texture.pixelInset;
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}

	private static string Differing(string name, Vector3 value, Vector3 plain)
	{
		// Compared as printed text, so differences too small to print count as none.
		return value.ToString() == plain.ToString() ? "" : name + value;
	}
}
