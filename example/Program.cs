// Starts the game and does the engine's part: loads "rogo", runs the frames, and turns the commands
// read from standard input into clicks and touches (see README.md).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main(string[] args)
	{
		Input.touchSupported = args.Contains("--touch");
		Scenes.Register();
		Engine.Start("rogo");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			if (w[0] == "wait" && w.Length == 2 && int.TryParse(w[1], out int n))
			{
				for (; n > 0; n--) Engine.Frame();
			}
			else if (w[0] == "click" && w.Length > 1 && w.Length % 2 == 1 && w.Skip(1).All(x => float.TryParse(x, out _)))
			{
				Input.Press(Enumerable.Range(0, w.Length / 2).Select(i => new Vector3(float.Parse(w[2 * i + 1]), float.Parse(w[2 * i + 2]), 0)).ToArray());
				Engine.Frame();
			}
			else if (w[0] == "look")
			{
				Look();
			}
			else
			{
				Console.WriteLine("commands: wait N | click X Y [X Y ...] | look");
			}
		}
	}

	//a world point in screen pixels, from the bottom left
	public static Vector3 ToScreen(Vector3 p)
	{
		Camera cam = Camera.main;
		float unit = 2 * cam.orthographicSize / cam.pixelHeight;
		Vector3 at = cam.transform.position;
		return new Vector3((p.x - at.x) / unit + cam.pixelWidth / 2f, (p.y - at.y) / unit + cam.pixelHeight / 2f, 0);
	}

	//the string that a CharParent's chips spell
	public static string Spell(CharParent cp)
	{
		string table = Scenes.Table(), s = "";
		foreach (Transform chip in cp.transform)
		{
			Sprite sp = chip.GetComponent<SpriteRenderer>().sprite;
			s += sp == null ? '?' : table[int.Parse(sp.name.Substring("font_".Length))];
		}
		return s;
	}

	//each active object that shows something; chips show through their CharParent, and a ninja
	//below its hole is behind the ground
	private static void Look()
	{
		Console.WriteLine(Application.loadedLevelName);
		foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
		{
			Transform parent = go.transform.parent;
			Game_NinjaCtrl nc = go.GetComponent<Game_NinjaCtrl>();
			if ((parent != null && parent.GetComponent<CharParent>() != null) || (nc != null && nc.niy <= 0)) continue;
			string s = "";
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			if (sr != null && sr.enabled && sr.sprite != null)
			{
				s += " " + sr.sprite.name + Tint(sr.color);
				if (sr.size.x != 0 || sr.size.y != 0) s += FormattableString.Invariant($" size {sr.size.x}x{sr.size.y}");
			}
			Image im = go.GetComponent<Image>();
			if (im != null && im.enabled) s += " image" + Tint(im.color);
			Text tx = go.GetComponent<Text>();
			if (tx != null) s += " \"" + tx.text + "\"";
			CharParent cp = go.GetComponent<CharParent>();
			if (cp != null && cp.transform.childCount > 0) s += " \"" + Spell(cp) + "\"";
			Vector3 at = ToScreen(go.transform.position);
			if (s != "") Console.WriteLine(FormattableString.Invariant($"  {go.name} ({Math.Round(at.x)},{Math.Round(at.y)}){s}"));
		}
	}

	private static string Tint(Color c)
	{
		return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : FormattableString.Invariant($" colour {c.r:0.##},{c.g:0.##},{c.b:0.##},{c.a:0.##}");
	}
}
