// One test a job of the game, then the rules that they rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the game through Play and checks what it shows and sounds. Each test loads a scene, runs
/// whole frames, clicks world points or named objects, then reads the scripts' static fields, what
/// Text objects and CharParents spell, sprite names, and sound lines counted in Play.Heard. Frame
/// counts are exact, so asserts one frame apart pin the frame a change happens on. Play.Round and
/// Play.Spawn set Game_NinjaBorn's rates so ninjas come only when a test asks for one.
/// </summary>
public class GameTests
{
	private static string Scene { get { return Application.loadedLevelName; } }

	private static Game_NinjaCtrl[] Ninjas()
	{
		return Object.FindObjectsOfType<Game_NinjaCtrl>();
	}

	private static SpriteRenderer Renderer(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>();
	}

	private static string Sprite(Component c)
	{
		return c.GetComponent<SpriteRenderer>().sprite.name;
	}

	[Fact]
	public void LogoFadesInAndOutThenGivesWayToTheTitle()
	{
		Play.Load("rogo");
		Image fade = GameObject.Find("Fade").GetComponent<Image>();
		// Fade stays off through frame 100 and is on by frame 239 with alpha 0.7 to 0.85. The
		// title loads on frame 240, since LoadLevel acts at the end of its frame.
		Play.Wait(100);
		Assert.False(fade.enabled);
		Play.Wait(139);
		Assert.True(fade.enabled);
		Assert.InRange(fade.color.a, 0.7f, 0.85f);
		Assert.Equal("rogo", Scene);
		Play.Wait(1);
		Assert.Equal("title", Scene);
	}

	[Theory]
	[InlineData("button_easy", "game", "/05")]
	[InlineData("button_normal", "game", "/08")]
	[InlineData("button_hard", "game", "/10")]
	[InlineData("button_manual", "manual", null)]
	[InlineData("button_stest", "stest", null)]
	public void TitleButtonsBlinkFadeAndLeadToTheirScreens(string button, string scene, string rounds)
	{
		Play.Load("title");
		Play.Wait(1);
		Assert.Equal("(C) BRINOBEX 2018-" + DateTime.Now.Year, Play.Shown("Copyright"));
		Assert.Equal(1, Play.Count("play bgm_0 loop"));
		// A click at world point (0, 1) and 200 frames leave the title in place.
		Play.Click(new Vector3(0, 1.0f, 0));
		Play.Wait(200);
		Assert.Equal("title", Scene);
		// Counting the click's own frame, red is 0.5 after 2 frames. The scene is still title
		// after 105 frames and is the button's after 107, the 1 + 106 of Play.Game.
		Play.Click(button);
		Play.Wait(1);
		Assert.Equal(0.5f, Renderer(button).color.r);
		Play.Wait(103);
		Assert.Equal("title", Scene);
		Play.Wait(2);
		Assert.Equal(scene, Scene);
		if (rounds != null) Assert.Equal(rounds, Play.Shown("StageM"));
	}

	[Fact]
	public void ManualSpellsItsHeadingAndAClickReturnsToTheTitle()
	{
		Play.Load("title");
		Play.Wait(1);
		Play.Click("button_manual");
		Play.Wait(106);
		Assert.Equal("+SIMPLE MANUAL+", Play.Shown("CharParent_SimpleMNC"));
		// A click at the world origin sounds se_2 in its own frame; 46 frames later the title is
		// back.
		Play.Click(new Vector3(0, 0, 0));
		Assert.Equal(1, Play.Count("once se_2"));
		Play.Wait(46);
		Assert.Equal("title", Scene);
		Play.Wait(1);
		// Heard was reset by Play.Load, so this one bgm_0 line is from the first visit: coming
		// back neither replays bgm_0 nor writes a stop line.
		Assert.Equal(1, Play.Count("play bgm_0"));
		Assert.Equal(0, Play.Count("stop"));
	}

	[Fact]
	public void SoundTestStepsWrapsAndPlaysTheChosenSounds()
	{
		Play.Load("title");
		Play.Wait(1);
		Play.Click("button_stest");
		Play.Wait(106);
		Assert.Equal("00", Play.Shown("CharParent_BGMTrack"));
		// BGM numbers wrap between 00 and 05, and SE numbers between 00 and 07. At 05, play sounds
		// clip bgm_4, and play at 00 stops it.
		Play.Click("button_bprev");
		Assert.Equal("05", Play.Shown("CharParent_BGMTrack"));
		Play.Click("button_bplay");
		Assert.Equal(1, Play.Count("play bgm_4"));
		Play.Click("button_bnext");
		Assert.Equal("00", Play.Shown("CharParent_BGMTrack"));
		Play.Click("button_bplay");
		Assert.Equal(1, Play.Count("stop bgm_4"));
		Play.Click("button_sprev");
		Assert.Equal("07", Play.Shown("CharParent_SETrack"));
		Play.Click("button_splay");
		Assert.Equal(1, Play.Count("once se_7"));
		Play.Click("button_snext");
		Assert.Equal("00", Play.Shown("CharParent_SETrack"));
		Play.Click("button_ok");
		Play.Wait(105);
		Assert.Equal("title", Scene);
	}

	[Fact]
	public void RoundStartsFromTheModesRowAndCountsDown()
	{
		Play.Game("button_hard");
		Assert.Equal("01", Play.Shown("Stage"));
		Assert.Equal("000", Play.Shown("Score"));
		Assert.Equal("/080", Play.Shown("ScoreM"));
		Assert.Equal("+ROUND 1+", Play.Shown("CharParent_Stage"));
		Assert.Equal("+MISSION 080PT+", Play.Shown("CharParent_Mission"));
		Assert.Equal(5, Game_NinjaBorn.ocntm);
		string[] counts = { "+3+", "+2+", "+1+", "+START!+" };
		for (int i = 0; i < 4; i++)
		{
			// +3+ shows 79 frames in, and each later count shows 40 frames after the one before.
			// se_0 sounds for 3, 2 and 1 only, so its count stays 3 at START!.
			Play.Wait(i == 0 ? 79 : 40);
			Assert.Equal(counts[i], Play.Shown("CharParent_CountD"));
			Assert.Equal(Math.Min(i + 1, 3), Play.Count("once se_0"));
		}
		Assert.Equal(2, Play.Count("once se_1"));//the title's button, then START!
		Play.Wait(39);
		Assert.Equal(0, Play.Count("play bgm_1"));
		Play.Wait(1);
		Assert.Equal(1, Play.Count("play bgm_1 loop"));
		Assert.Equal(0, GameObject.Find("CharParent_CountD").transform.childCount);
		Assert.False(GameObject.Find("Fade").GetComponent<Image>().enabled);
		Play.Wait(400);
		Assert.NotEqual(0, Game_NinjaBorn.ocnt);
	}

	[Fact]
	public void NinjaRisesWaitsAndSinksAndAnUntouchedEnemyCostsALife()
	{
		Play.Round("button_easy");
		// light comes one frame after n, so it is back to 0 one frame later. life reads 11 when n
		// is back to 0 and still reads 11 after light.
		Game_NinjaCtrl n = Play.Spawn(5), light = Play.Spawn(3);
		Play.Wait(21);
		Assert.Equal(1, n.nip);
		Play.Wait(1);
		Assert.Equal(2, n.nip);
		Play.Wait(300);
		Assert.Equal(3, n.nip);
		Play.Wait(24);
		Assert.Equal(0, n.nip);
		Assert.Equal(11, Game_FinishJudge.life);
		Play.Wait(1);
		Assert.Equal(0, light.nip);
		Assert.Equal(11, Game_FinishJudge.life);
		Assert.Equal(0, Game_NinjaBorn.ocnt);
	}

	[Fact]
	public void NinjasComeOnlyInFreeSlotsAndWithinTheRoundsLimit()
	{
		Play.Round("button_easy");
		Game_NinjaBorn.ocntm = 3;
		Game_NinjaBorn.outrate = 1;
		for (int f = 0; f < 400; f++)
		{
			Play.Wait(1);
			Assert.Equal(Game_NinjaBorn.ocnt, Ninjas().Count(n => n.nip != 0));
			Assert.InRange(Game_NinjaBorn.ocnt, 1, 3);
		}
	}

	[Fact]
	public void NinjaTypesFollowTheRatesAndScrollsComeOnlyWithoutAJutsu()
	{
		Play.Round("button_easy");
		Assert.Equal(2, Play.Spawn(2).nin);
		// Spawn(6) leaves every rate 0, giving one of types 6 to 8. With jutsun and jutsug set, a
		// request for type 4 gives nin 0.
		Assert.InRange(Play.Spawn(6).nin, 6, 8);
		Assert.Equal(4, Play.Spawn(4).nin);
		Game_FinishJudge.jutsun = 1;
		Game_FinishJudge.jutsug = 100;
		Assert.Equal(0, Play.Spawn(4).nin);
	}

	//type, clicks, points, life before and after
	[Theory]
	[InlineData(0, 1, 1, 11, 11)]
	[InlineData(1, 2, 2, 11, 11)]
	[InlineData(2, 3, 3, 11, 11)]
	[InlineData(5, 4, 4, 11, 11)]
	[InlineData(3, 1, 1, 11, 12)]
	[InlineData(3, 1, 1, 12, 12)]
	[InlineData(6, 1, 0, 11, 10)]
	public void MouseHitScoresByTypeOnTheClickedCellOnly(int type, int clicks, int points, int life, int lifeAfter)
	{
		Play.Round("button_easy");
		Game_FinishJudge.life = life;
		Game_NinjaCtrl other = Play.Spawn(0), n = Play.Spawn(type);
		// Each click but the last sounds se_3 and leaves score 0; the last click gives all the
		// points. For type 2, se_3 counts 1 and 2, then the score is 3. Type 3 raises life to 12
		// but not past it, and type 6 scores 0 and costs a life.
		for (int i = 1; i <= clicks; i++)
		{
			Play.Hit(n);
			Assert.Equal(i < clicks ? 0 : points, Game_FinishJudge.score);
			Assert.Equal(Math.Min(i, clicks - 1), Play.Count("once se_3"));
		}
		Assert.Equal(points.ToString("D3"), Play.Shown("Score"));
		Assert.Equal(lifeAfter, Game_FinishJudge.life);
		// Only the clicked ninja turns to ninjachr_ followed by nin * 2 + 1; the type 0 one
		// spawned first keeps ninjachr_0.
		Assert.Equal("ninjachr_" + (n.nin * 2 + 1), Sprite(n));
		Assert.Equal("ninjachr_0", Sprite(other));
	}

	[Fact]
	public void TouchScreenHitsTwoNinjasInOneFrame()
	{
		Play.Round("button_easy", true);
		Game_NinjaCtrl a = Play.Spawn(0), b = Play.Spawn(0);
		Play.Hit(a, b);
		Assert.Equal(2, Game_FinishJudge.score);
		Assert.Equal("ninjachr_1", Sprite(a));
		Assert.Equal("ninjachr_1", Sprite(b));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void ScrollGivesTheJutsuOfItsFrameForFifteenSeconds(int jutsu)
	{
		Play.Round("button_normal");
		Game_NinjaCtrl scroll = Play.Spawn(4);
		// The scroll shows makichr_0 to makichr_4 at 0, 4, 8, 12 and 16 frames after its spawn. A
		// hit gives the jutsu one above that sprite's number.
		Play.Wait((jutsu - 1) * 4);
		Assert.Equal("makichr_" + (jutsu - 1), Sprite(scroll));
		Play.Hit(scroll);
		Assert.Equal(jutsu, Game_FinishJudge.jutsun);
		Assert.Equal(1, Game_FinishJudge.score);
		Assert.Equal("jutsui_" + jutsu, Renderer("JutsuIcon").sprite.name);
		Assert.Equal("jutsug_" + (jutsu - 1), Renderer("JutsuGuage").sprite.name);
		Assert.Equal(72, Renderer("JutsuGuage").size.x);
		Assert.Equal(jutsu == 4, Renderer("AnkaF").enabled);
		Game_NinjaCtrl n = Play.Spawn(jutsu == 2 ? 2 : 0);
		// Jutsu 1 makes a type 0 hit worth 2 (score 1 to 3). Jutsu 2 lets one click on type 2 give
		// its 3 (1 to 4). Jutsu 3 leaves the new ninja's niy at 0.5, and jutsu 5 shows it as
		// ninjachr_18.
		if (jutsu <= 2) Play.Hit(n);
		if (jutsu == 1) Assert.Equal(3, Game_FinishJudge.score);
		if (jutsu == 2) Assert.Equal(4, Game_FinishJudge.score);
		if (jutsu == 3) Assert.Equal(0.5f, n.niy);
		if (jutsu == 5) Assert.Equal("ninjachr_18", Sprite(n));
		// From the scroll's hit frame, the jutsu lasts 899 frames and clears on the 900th. That is
		// one hit frame, one spawn frame and 897, or one spawn frame and 898.
		Play.Wait(jutsu <= 2 ? 897 : 898);
		Assert.Equal(jutsu, Game_FinishJudge.jutsun);
		Play.Wait(1);
		Assert.Equal(0, Game_FinishJudge.jutsun);
		Assert.Equal("jutsui_0", Renderer("JutsuIcon").sprite.name);
		Assert.Equal(0, Renderer("JutsuGuage").size.x);
		Assert.False(Renderer("AnkaF").enabled);
	}

	[Fact]
	public void ReachingTheMissionClearsTheRoundAndTheLastRoundClearsTheGame()
	{
		Play.Round("button_easy");
		// One point takes score 24 to 25 and clears easy round 1. Matching "play bgm_2 volume"
		// shows the clear music has no loop.
		Game_FinishJudge.score = 24;
		Play.Hit(Play.Spawn(0));
		Play.Wait(1);
		Assert.Equal("+ROUND CLEAR+", Play.Shown("CharParent_CountD"));
		Assert.Equal(1, Play.Count("play bgm_2 volume"));
		Assert.Null(GameObject.Find("button_back"));
		Play.Click("button_next");
		Play.Wait(60);
		Assert.Null(GameObject.Find("button_next"));
		Assert.Equal("02", Play.Shown("Stage"));
		Assert.Equal("/040", Play.Shown("ScoreM"));
		Assert.Equal("+ROUND 2+", Play.Shown("CharParent_Stage"));
		Play.Wait(240);
		Game_FinishJudge.stage = 4;
		Game_FinishJudge.score = 39;
		Play.Hit(Play.Spawn(0));
		Play.Wait(1);
		Assert.Equal("+GAME CLEAR!!+", Play.Shown("CharParent_CountD"));
		Assert.Equal(1, Play.Count("play bgm_4 loop"));
		Assert.Null(GameObject.Find("button_next"));
		Play.Click("button_back");
		Play.Wait(104);
		Assert.Equal("game", Scene);
		Play.Wait(1);
		Assert.Equal("title", Scene);
	}

	[Fact]
	public void LosingTheLastLifeEndsTheGameWithRetryAndEnd()
	{
		Play.Round("button_easy");
		// Type 6 takes the last life. Retry resets life to 12, the gauge width to 72, the score to
		// 000 and the round to 1.
		Game_FinishJudge.life = 1;
		Game_FinishJudge.score = 5;
		Play.Hit(Play.Spawn(6));
		Play.Wait(1);
		Assert.Equal("+GAME OVER+", Play.Shown("CharParent_CountD"));
		Assert.Equal(1, Play.Count("play bgm_3 volume"));
		Play.Click("button_retry");
		Play.Wait(60);
		Assert.Null(GameObject.Find("button_retry"));
		Assert.Null(GameObject.Find("button_end"));
		Assert.Equal(12, Game_FinishJudge.life);
		Assert.Equal(72, Renderer("LifeGuage").size.x);
		Assert.Equal("000", Play.Shown("Score"));
		Assert.Equal("+ROUND 1+", Play.Shown("CharParent_Stage"));
		Play.Wait(240);
		Game_FinishJudge.life = 1;
		Play.Hit(Play.Spawn(6));
		Play.Wait(1);
		Play.Click("button_end");
		Play.Wait(105);
		Assert.Equal("title", Scene);
	}
}
