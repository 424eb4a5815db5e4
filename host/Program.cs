// The start: loads scene 1 as Unity would, runs frames, and turns typed lines into taps, keys and time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// Scene builders must be registered before Engine.Load asks for scene 1's builder.
		Scenes.Register();
		Engine.Load(1);
		Run(1);
		Console.WriteLine("Commands: tap NAME-OR-PATH, key NAME, touch, scroll NAME-OR-PATH VALUE, focus, wait SECONDS, look, quit");
		string line;
		// The loop ends when a quit command or the game sets Engine.quit, or when input runs out
		// and ReadLine returns null.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// A failing command only prints its error; the loop goes on to the next line.
			try { Console.Write(Command(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
	}

	public static void Run(float seconds)
	{
		// Frame count is seconds over Time.deltaTime, rounded, never below 1: at a deltaTime of
		// 1/60, "wait 0.5" runs 30 frames and "wait 0" still runs one; it stops early once
		// Engine.quit is set.
		for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)) && !Engine.quit; i++) Engine.Frame();
	}

	// Runs one typed command and one frame after it; returns what it shows.
	public static string Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			// Find takes a name or a hierarchy path as GameObject.Find does, and sees only active
			// objects.
			case "tap": Find(arg).GetComponent<tk2dUIItem>().SimulateClick(); break;
			case "key": Engine.Press((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); break;
			case "touch": EasyTouch.FireTouchDown(); break;
			case "focus": Engine.Focus(true); break;
			case "wait": Run(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
			case "quit": Engine.quit = true; return "";
			case "look": return Look();
			case "scroll":
				// scroll needs a third word; without it the index error reaches Main and is
				// printed.
				float value = float.Parse(words[2], CultureInfo.InvariantCulture);
				GameObject g = Find(arg);
				// A scrollbar on the object wins over a scrollable area on it.
				if (g.GetComponent<tk2dUIScrollbar>() != null) g.GetComponent<tk2dUIScrollbar>().Value = value;
				else g.GetComponent<tk2dUIScrollableArea>().Value = value;
				break;
			default: return "unknown command: " + words[0] + "\n";
		}
		// One frame lets the tap, key, touch, focus or scroll take effect; wait, quit and look
		// return before this frame.
		Engine.Frame();
		return "";
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no active object " + name);
		return g;
	}

	// The state, the player and camera, the active windows and the texts on screen.
	static string Look()
	{
		string windows = string.Join(", ", UnityEngine.Object.FindObjectsOfType<Window>().Select(w => w.name));
		// Texts with an empty committed text are left out, and line breaks become " / " so each
		// text stays on one line.
		string texts = string.Join("\n", UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>().Where(t => !string.IsNullOrEmpty(t.committedText)).Select(t => "  " + t.name + ": " + t.committedText.Replace("\n", " / ")));
		Player p = ManagerGame.instance.mainPlayer;
		string run = "player: " + p.transform.position + ", hearts " + p.health + ", camera: " + ManagerGame.instance.gameCamera.transform.position;
		return "state: " + ManagerState.instance.CurrentState + "\n" + run + "\nwindows: " + windows + "\ntexts:\n" + texts + "\n";
	}
}
