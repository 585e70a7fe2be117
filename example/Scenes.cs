// What Unity's scene files would hold: each scene's objects, built in code, with blank placeholder art.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	//CharParent's own table of characters
	public static string Table()
	{
		// Reads CharParent's private static field by reflection; GetValue takes null because the
		// field is static, and a renamed field makes GetField return null and this line throw.
		return (string)typeof(CharParent).GetField("_decode", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
	}

	public static void Register()
	{
		GameObject chip = new GameObject("CharChip");
		chip.AddComponent<SpriteRenderer>();
		chip.AddComponent<CharChip>();
		// Resources.Add takes the chip out of the scene, so scene loads never remove it and only
		// copies made from it show up.
		Resources.Add("Prefabs/CharChip", chip);
		// One sprite per table index, named "font_" plus the index; Program.Spell parses the
		// number after "font_" back into a table index, so these names must keep that form (index
		// 3 gives "font_3", which spells table[3]).
		for (int i = 0; i < Table().Length; i++)
		{
			Resources.Add("Images/font_" + i, new Sprite("font_" + i));
		}
		// These names are the ones Engine.Start and Application.LoadLevel look up.
		Add("rogo", Rogo);
		Add("title", Title);
		Add("manual", Manual);
		Add("stest", STest);
		Add("game", Game);
	}

	//every scene has the main camera (540x960 pixels, 2.4 units high from the middle) and the fade
	private static void Add(string name, Action build)
	{
		// Runs on every load of the scene, after Engine.Load has removed the old root objects that
		// are not kept.
		Engine.AddScene(name, () => {
			Console.WriteLine("scene " + name);
			GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
			Camera c = cam.AddComponent<Camera>();
			// 2.4 units above and below the middle over 960 pixels gives 200 pixels a unit, so
			// Program.ToScreen maps world (0, 1.3) to pixel (270, 740).
			c.orthographicSize = 2.4f;
			c.pixelWidth = 540;
			c.pixelHeight = 960;
			build();
			// The fade is created after the scene's own objects, so it comes later in the scene
			// list and its behaviours run after theirs in each frame.
			GameObject fade = new GameObject("Fade");
			fade.AddComponent<Image>().color = new Color(0, 0, 0, 1);
			fade.AddComponent<FadeChange>();
		});
	}

	private static void Rogo()
	{
		Make("rogo", 0, 0, "rogo").AddComponent<RogoTimer>();
	}

	private static void Title()
	{
		Make("title", 0, 1.3f, "title").AddComponent<Title_ButtonCtrl>();
		Label("Copyright", 0, -2.2f);
		Button("button_easy", "Button_Easy", 0, 0.3f, 1.2f);
		Button("button_normal", "Button_Normal", 0, -0.2f, 1.2f);
		Button("button_hard", "Button_Hard", 0, -0.7f, 1.2f);
		Button("button_manual", "Button_Manual", -0.6f, -1.4f, 1.0f);
		Button("button_stest", "Button_STest", 0.6f, -1.4f, 1.0f);
		// Find only sees active objects, so a SoundManager that already exists stops a second one
		// from being built when the title is loaded again.
		if (GameObject.Find("SoundManager") == null)
		{
			GameObject go = new GameObject("SoundManager");
			SoundManager sm = go.AddComponent<SoundManager>();
			sm.bgmSource = go.AddComponent<AudioSource>();
			sm.seSource = go.AddComponent<AudioSource>();
			// The loops take their counts from the arrays SoundManager already holds and only fill
			// their slots.
			for (int i = 0; i < sm.bgmtrack.Length; i++) sm.bgmtrack[i] = new AudioClip("bgm_" + i);
			for (int i = 0; i < sm.setrack.Length; i++) sm.setrack[i] = new AudioClip("se_" + i);
		}
	}

	private static void Manual()
	{
		Make("manual", 0, 0, "manual").AddComponent<Manual_ButtonCtrl>();
		Chars("CharParent_SimpleMNC", -0.6f, 1.8f);
	}

	private static void STest()
	{
		// This object has no renderer, so Program.Look never lists it.
		new GameObject("STest").AddComponent<STest_ButtonCtrl>();
		Chars("CharParent_STestNC", -0.48f, 1.8f);
		Chars("CharParent_BGMNC", -0.2f, 1.0f);
		Chars("CharParent_BGMTrack", -0.08f, 0.6f);
		Chars("CharParent_SENC", -0.16f, -0.4f);
		Chars("CharParent_SETrack", -0.08f, -0.8f);
		Button("button_bprev", "Button_BPrev", -0.7f, 0.6f, 0.4f);
		Button("button_bnext", "Button_BNext", 0.7f, 0.6f, 0.4f);
		Button("button_bplay", "Button_BPlay", 0, 0.15f, 0.6f);
		Button("button_sprev", "Button_SPrev", -0.7f, -0.8f, 0.4f);
		Button("button_snext", "Button_SNext", 0.7f, -0.8f, 0.4f);
		Button("button_splay", "Button_SPlay", 0, -1.25f, 0.6f);
		Button("button_ok", "Button_OK", 0, -1.9f, 0.8f);
	}

	private static void Game()
	{
		GameObject bg = Make("backg_0", 0, 0, "backg_0");
		Game_FinishJudge fj = bg.AddComponent<Game_FinishJudge>();
		fj.JutsuI_Chr = Sprites("jutsui_", 6);
		fj.JutsuG_Chr = Sprites("jutsug_", 5);
		bg.AddComponent<Game_GetTap>();
		Game_NinjaBorn nb = new GameObject("NinjaParent").AddComponent<Game_NinjaBorn>();
		Sprite[] ninjaChr = Sprites("ninjachr_", 22), makiChr = Sprites("makichr_", 5);
		nb.ninjaGO = new GameObject[24];
		// Every ninja shares the same sprite arrays; niid is its index in ninjaGO.
		for (int i = 0; i < 24; i++)
		{
			nb.ninjaGO[i] = Make("ninja_" + i, 0, 0, null);
			Game_NinjaCtrl nc = nb.ninjaGO[i].AddComponent<Game_NinjaCtrl>();
			nc.niid = i;
			nc.ninjaChr = ninjaChr;
			nc.makiChr = makiChr;
		}
		Button("button_next", "Button_Next", 0, -0.3f, 1.0f);
		// Shares the Button_OK tag and the position of button_next.
		Button("button_back", "Button_OK", 0, -0.3f, 1.0f);
		Button("button_retry", "Button_Retry", -0.6f, -0.3f, 0.9f);
		Button("button_end", "Button_End", 0.6f, -0.3f, 0.9f);
		Label("Stage", -1.0f, 2.2f);
		Label("StageM", -0.75f, 2.2f);
		Label("Score", 0.55f, 2.2f);
		Label("ScoreM", 0.95f, 2.2f);
		Make("LifeGuage", -1.2f, 1.95f, "lifeguage");
		Make("JutsuIcon", 0.85f, 1.95f, null);
		Make("JutsuGuage", 0.3f, 1.95f, null);
		Make("AnkaF", 0, 0, "ankaf");
		Chars("CharParent_Stage", 0, 0);
		Chars("CharParent_Mission", 0, 0);
		Chars("CharParent_CountD", 0, 0);
	}

	private static GameObject Make(string name, float x, float y, string sprite)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		// A null name leaves the renderer without a sprite, which Look skips until a sprite is
		// set.
		go.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : new Sprite(sprite);
		return go;
	}

	private static void Button(string name, string tag, float x, float y, float width)
	{
		GameObject go = Make(name, x, y, name);
		go.tag = tag;
		// The width varies per button, but every collider is 0.35 units (70 pixels) high.
		go.AddComponent<Collider2D>().size = new Vector2(width, 0.35f);
	}

	private static void Label(string name, float x, float y)
	{
		new GameObject(name).AddComponent<Text>().transform.position = new Vector3(x, y, 0);
	}

	private static void Chars(string name, float x, float y)
	{
		new GameObject(name).AddComponent<CharParent>().transform.position = new Vector3(x, y, 0);
	}

	private static Sprite[] Sprites(string prefix, int count)
	{
		// Names run from prefix0 to prefix(count-1); for example, ("jutsug_", 5) gives jutsug_0 to
		// jutsug_4.
		return Enumerable.Range(0, count).Select(i => new Sprite(prefix + i)).ToArray();
	}
}
