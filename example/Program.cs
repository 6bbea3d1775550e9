// The start: registers the scenes, starts at scene 0 and plays the commands read from standard input,
// printing the scene and what is on screen after each one.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	public static void Main() {
		Scenes.Register();
		Host.Start(0);
		Host.Frame();
		Print();
		for (string line; !Host.quit && (line = Console.ReadLine()) != null;) {
			string[] w = line.Trim().Split(' ');
			switch (w[0]) {
			case "A": case "B": case "X": case "Y": case "LB": case "RB": case "Start": Host.Press(w[0]); break;
			case "key": Host.Key(Enum.Parse<KeyCode>(w[1])); break;
			case "hold": Host.Hold(Enum.Parse<KeyCode>(w[1]), true); Host.Frame(); break;
			case "release": Host.Hold(Enum.Parse<KeyCode>(w[1]), false); Host.Frame(); break;
			case "axis": Host.Axis(w[1], Number(w[2])); Host.Frame(); break;
			case "click": Host.Click(line.Trim().Substring(6)); break;
			case "slide": Host.Slide(int.Parse(w[1]), Number(w[2])); break;
			case "wait": Host.Wait(Number(w[1])); break;
			case "quit": return;
			case "": continue;
			default: Console.WriteLine("unknown command: " + line); continue;
			}
			Print();
		}
		if (Host.quit) Console.WriteLine("The game quit.");
	}

	static void Print() {
		Console.WriteLine("== " + Host.scene);
		foreach (string s in Host.drawn) Console.WriteLine("  " + s);
		foreach (var go in Host.Live()) {
			var tm = go.GetComponent<TextMesh>();
			if (tm != null && !string.IsNullOrEmpty(tm.text))
				Console.WriteLine((Scenes.rows.TryGetValue(tm, out float x) && go.transform.parent.localPosition.x < x - 0.001f ? "> " : "  ") + tm.text);
			var gt = go.GetComponent<GUIText>();
			if (gt != null) Console.WriteLine("  " + gt.text);
		}
	}
}
