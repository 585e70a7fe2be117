// Drives the game as the example program joins it: its scene builders, frames, and clicks or
// touches at places on screen. The scripts keep static state, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter Heard;//what the stand-in's speakers played

	public static void Load(string scene)
	{
		// Each load starts a fresh speaker log for Count.
		Console.SetOut(Heard = new StringWriter());
		Input.touchSupported = false;
		Scenes.Register();
		Engine.Start(scene);
	}

	public static void Wait(int frames)
	{
		for (; frames > 0; frames--) Engine.Frame();
	}

	//a press, or a touch at each world point, for one frame
	public static void Click(params Vector3[] points)
	{
		Input.Press(points.Select(Program.ToScreen).ToArray());
		Engine.Frame();
	}

	public static void Click(string name)
	{
		Click(GameObject.Find(name).transform.position);
	}

	//a click on each ninja's cell of the grid
	public static void Hit(params Game_NinjaCtrl[] ninjas)
	{
		// Cell centres are 0.6 apart from x -0.9 and 0.45 apart from y -1.58. For example, niid 5
		// is at (-0.3, -1.13).
		Click(ninjas.Select(n => new Vector3(n.niid % 4 * 0.6f - 0.9f, n.niid / 4 * 0.45f - 1.58f, 0)).ToArray());
	}

	//the game of that title button, on the frame that it starts
	public static void Game(string button, bool touch = false)
	{
		Load("title");
		Input.touchSupported = touch;
		Wait(1);
		Click(button);
		Wait(106);
	}

	//the first round of that mode, after its countdown, with no ninja yet
	public static void Round(string button, bool touch = false)
	{
		Game(button, touch);
		// outrate is zeroed before the frame that sets gamef to 1, so the round begins with no
		// ninja.
		Wait(238);
		Game_NinjaBorn.outrate = 0;
		Wait(1);
		Assert.Equal(1, Game_FinishJudge.gamef);
	}

	//lets one ninja of that type come (6: one of types 6 to 8), and no other
	public static Game_NinjaCtrl Spawn(int type)
	{
		Game_NinjaCtrl[] free = Object.FindObjectsOfType<Game_NinjaCtrl>().Where(n => n.nip == 0).ToArray();
		// All rates zero sends every roll to types 6–8; one rate at 1 forces that type.
		Array.Clear(Game_NinjaBorn.typerate);
		if (type < 6) Game_NinjaBorn.typerate[type] = 1;
		Game_NinjaBorn.outrate = 1;
		// One above ocnt allows exactly one spawn this frame.
		Game_NinjaBorn.ocntm = Game_NinjaBorn.ocnt + 1;
		Engine.Frame();
		Game_NinjaBorn.outrate = 0;
		// Fails unless exactly one free slot was filled.
		return free.Single(n => n.nip != 0);
	}

	//what a Text or a CharParent shows
	public static string Shown(string name)
	{
		GameObject go = GameObject.Find(name);
		CharParent cp = go.GetComponent<CharParent>();
		return cp == null ? go.GetComponent<Text>().text : Program.Spell(cp);
	}

	public static int Count(string heard)
	{
		// The pieces minus one give the number of matches.
		return Heard.ToString().Split(heard).Length - 1;
	}
}
