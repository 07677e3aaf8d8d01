// Jobs 1, 2, 3, 6, 7, 8, 11 and 12 run from the start's scenes, and the rules they rest on.
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FlowTests
{
	/// <summary>
	/// G and W end in a slash, so child names are appended directly.
	/// </summary>
	const string G = Scenes.GamePath, W = Scenes.WindowPath, Map = "UIRoot/Map-View", PauseP = G + "Pause-Panel";
	const string Pause = "click " + G + "Pause-Button", NewScore = G + "NewScore-Panel", Over = G + "GameOver-Panel";
	const string TimeUp = "send UIRoot/Game-View OnTimeupFadeInCompleteEx", Out = "(-768, 0, 0)", In = "(0, 0, -2)";

	/// <summary>
	/// Positions and scales are compared as text, formatted with at most two decimals, so 0.2 and
	/// 0.2001 both read 0.2.
	/// </summary>
	static string P(string path) { return Scenes.Find(path).transform.localPosition.ToString(); }
	static string S(string path) { return Scenes.Find(path).transform.localScale.ToString(); }
	static bool Shown(string view) { return P("UIRoot/" + view) == "(0, 0, 0)"; }
	static bool Playing() { return GameEngine.GetInstance().GameTimePlaying(); }
	static bool WindowOn() { return Scenes.Find(W.TrimEnd('/')) != null; }
	static UserManager U { get { return UserManager.GetInstance(); } }
	static GameObject Dot() { return Scene.Roots().Find(o => o.name == "LogoDot(Clone)"); }

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	static string Log(params string[] lines)
	{
		// Output is captured by swapping Console.Out, and the finally restores it even when a
		// command throws.
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { Scenes.Run(lines); }
		finally { Console.SetOut(old); }
		return w.ToString();
	}

	/// <summary>
	/// After 400 frames all 65 dots exist and the first has settled. At 520 frames its emission is
	/// fading but level 0 is still loaded, and at 610 level 1 shows the main menu.
	/// </summary>
	[Fact]
	public void IntroDotsFlyFadeThenLevelOneLoads()
	{
		Scenes.Load(0);
		Scenes.Run("frames 400");
		Assert.Equal(65, Scene.Roots().FindAll(o => o.name == "LogoDot(Clone)").Count);
		GameObject dot = Dot();
		Assert.Equal("(-1.41, 1.79, 0)", dot.transform.localPosition.ToString());
		Scenes.Run("frames 120");
		Assert.True(dot.GetComponent<ParticleEmitter>().maxEmission < 10);
		Assert.Equal(0, Scene.loadedLevel);
		Scenes.Run("frames 90");
		Assert.Equal(1, Scene.loadedLevel);
		Assert.True(Shown("MainMenu-View"));
	}

	/// <summary>
	/// A touch after 10 frames does nothing and one after 111 frames loads level 1 at once, but
	/// after a reload a touch at 470 frames does nothing.
	/// </summary>
	[Fact]
	public void IntroTouchSkipsOnlyDuringCountdown()
	{
		Scenes.Load(0);
		Scenes.Run("frames 10", "touch", "frames 1");
		Assert.Equal(0, Scene.loadedLevel);
		Scenes.Run("frames 100", "touch", "frames 1");
		Assert.Equal(1, Scene.loadedLevel);
		Assert.NotNull(Scenes.Find(Map));
		Scenes.Load(0);
		Scenes.Run("frames 470", "touch", "frames 1");
		Assert.Equal(0, Scene.loadedLevel);
	}

	/// <summary>
	/// Confirming a new game resets a saved stage 4 to 1, closes the window and swaps the main menu
	/// for the map.
	/// </summary>
	[Fact]
	public void NewGameConfirmShowsMapAtStageOne()
	{
		Scenes.Game();
		U.Stage = 4;
		Scenes.Run("click UIRoot/MainMenu-View/NewGame-Button");
		Assert.Equal(MessageWindow.MESSAGE_WINDOW_NEW_GAME_CONFIRM, MessageWindow.GetInstance().Type);
		Assert.Equal("Start a new game from stage 1?", Scenes.Text(W + "Message-Label"));
		Scenes.Run("click " + W + "OKButton", "frames 1");
		Assert.False(WindowOn());
		Assert.Equal(1, U.Stage);
		Assert.True(Shown("Map-View"));
		Assert.False(Shown("MainMenu-View"));
		Assert.Equal("Stage 1", Scenes.Text(Map + "/Stage-Label"));
	}

	/// <summary>
	/// The blank area keeps the window open, and NO closes it without touching the saved stage.
	/// </summary>
	[Fact]
	public void NewGameNoOnlyClosesAndBlankOnlyLogs()
	{
		Scenes.Game();
		U.Stage = 4;
		Scenes.Run("click UIRoot/MainMenu-View/NewGame-Button", "click " + W + "Blank", "frames 1");
		Assert.True(WindowOn());
		Scenes.Run("click " + W + "NOButton", "frames 1");
		Assert.False(WindowOn());
		Assert.Equal(4, U.Stage);
		Assert.True(Shown("MainMenu-View"));
	}

	/// <summary>
	/// Tapping the map starts stage 1. The next-stage banner grows for about 60 frames and settles
	/// small in the top bar, and only then does the clock run. The character at index 4 of each
	/// goal gem's sprite name must differ across the three slots.
	/// </summary>
	[Fact]
	public void MapCityStartsStageOne()
	{
		Scenes.Game();
		Scenes.Run("click UIRoot/MainMenu-View/NewGame-Button", "click " + W + "OKButton", "click " + Map);
		string panel = G + "NextStage-Panel";
		Assert.True(Shown("Game-View"));
		Assert.Equal("Stage 1-1", Scenes.Text(panel + "/Label"));
		Scenes.Run("frames 20");
		Assert.InRange(Scenes.Find(panel).transform.localScale.x, 0.5f, 0.99f);
		Assert.False(Playing());
		Scenes.Run("frames 40");
		Assert.Equal("(0.2, 0.2, 0.2)", S(panel));
		Assert.Equal("(-45, 450, -2)", P(panel));
		Assert.True(Playing());
		Assert.StartsWith("Cube", Scenes.Get<UISprite>(G + "Board/Gem7-7").spriteName);
		string goals = "";
		for (int i = 1; i < 4; i++)
			goals += Scenes.Get<UISprite>(G + "GemCollect-Panel/Collect" + i + "/Gem").spriteName[4];
		Assert.Equal(3, new System.Collections.Generic.HashSet<char>(goals).Count);
		Assert.True(Scenes.Find(G + "Training").active);
		Assert.Equal("Swap jewels to match three.", Scenes.Text(G + "Training/Window/Text"));
		Assert.NotEqual("(-1536, 0, 0)", P(G + "Board/Hint-Marker"));
	}

	/// <summary>
	/// The stage-complete panel is shown first so the test can see a stage start collapse it. Stage
	/// 7 is labelled 2-2 with target 7000, and stage 10 is labelled 2-5.
	/// </summary>
	[Fact]
	public void StageStartSetsTargetAndWorldCityLabel()
	{
		Scenes.Game();
		StageCompletePanel.GetInstance().Show(true);
		Scenes.Run("send " + Map + " GoStage 7", "click " + Map);
		Assert.Equal("Stage 2-2", Scenes.Text(G + "NextStage-Panel/Label"));
		Assert.Equal(7000, GameView.GetInstance().Target);
		Assert.Equal("(0, 0, 0)", S(G + "StageComplete-Panel"));
		Scenes.Run("send " + Map + " GoStage 10", "click " + Map, "frames 60");
		Assert.Equal("Stage 2-5", Scenes.Text(G + "NextStage-Panel/Label"));
		Assert.Equal(10, StageManager.GetInstance().CurrentStage);
		Assert.True(Playing());
	}

	/// <summary>
	/// Pause slides in within 61 frames and stops the clock; Continue slides it out and restarts
	/// it.
	/// </summary>
	[Fact]
	public void PauseSlidesInAndContinueResumes()
	{
		Scenes.Play();
		Scenes.Run(Pause, "frames 61");
		Assert.Equal(In, P(PauseP));
		Assert.False(Playing());
		Scenes.Run("click " + PauseP + "/Continue-Button", "frames 61");
		Assert.Equal(Out, P(PauseP));
		Assert.True(Playing());
	}

	/// <summary>
	/// Pausing before play does nothing. The system pause shows the panel, but resume alone does
	/// not restart play. A tap on the panel starts the slide-out, and a pause click 30 frames into
	/// it is ignored.
	/// </summary>
	[Fact]
	public void PauseGuardsBackgroundAndPanelTap()
	{
		Scenes.Game();
		Scenes.Run(Pause, "frames 61");
		Assert.Equal(Out, P(PauseP));
		Scenes.Play();
		Scenes.Run("pause", "frames 61");
		Assert.Equal(In, P(PauseP));
		Scenes.Run("resume", "frames 61");
		Assert.False(Playing());
		Scenes.Run("click " + PauseP, "frames 30", Pause, "frames 31");
		Assert.Equal(Out, P(PauseP));
		Assert.True(Playing());
	}

	/// <summary>
	/// Restarting stage 1 from pause costs nothing and returns to the map with the board cleared.
	/// </summary>
	[Fact]
	public void RestartStageOneIsFreeToMap()
	{
		Scenes.Play();
		U.AddCorns(1000);
		Scenes.Run(Pause, "frames 61", "click " + PauseP + "/NewGame-Button", "frames 61");
		Assert.Equal(1000, U.Corns);
		Assert.True(Shown("Map-View"));
		Assert.Equal("Stage 1", Scenes.Text(Map + "/Stage-Label"));
		Assert.Equal(Out, P(PauseP));
		Assert.False(Playing());
		Assert.Null(Scenes.Find(G + "Board/Gem0-0"));
	}

	/// <summary>
	/// On stage 2 a restart costs 500, and of two quick clicks only one is charged (1000 to 500).
	/// With 100 left, a restart opens the purchase window and leaves the game paused.
	/// </summary>
	[Fact]
	public void RestartLaterStageCostsCoinsOrAsksForThem()
	{
		Scenes.Play();
		U.Stage = 2;
		U.AddCorns(1000);
		string again = "click " + PauseP + "/NewGame-Button";
		Scenes.Run(Pause, "frames 61", again, again, "frames 61");
		Assert.Equal(500, U.Corns);
		U.UseCorns(400);
		Assert.True(Shown("Map-View"));
		Assert.Equal("Stage 2", Scenes.Text(Map + "/Stage-Label"));
		Scenes.Run("click " + Map, "frames 60", Pause, "frames 61", again, "frames 1");
		Assert.Equal(MessageWindow.MESSAGE_WINDOW_PURCHASE_IN_GAME, MessageWindow.GetInstance().Type);
		Assert.Equal("Not enough gold coins!!! get more???", Scenes.Text(W + "Message-Label"));
		Assert.Equal(100, U.Corns);
		Assert.True(Shown("Game-View"));
		Assert.Equal(In, P(PauseP));
	}

	/// <summary>
	/// NewGame is ignored while playing. Once paused, it restarts from stage index 0, labelled 1-1,
	/// and the board stays cleared until the next stage starts.
	/// </summary>
	[Fact]
	public void NewGameOnlyWhilePausedRestartsFromStageZero()
	{
		Scenes.Game();
		Scenes.Run("send " + Map + " GoStage 3", "click " + Map, "frames 60", "send UIRoot/Game-View NewGame");
		Assert.True(Playing());
		Assert.Equal("Stage 1-3", Scenes.Text(G + "NextStage-Panel/Label"));
		Scenes.Run(Pause, "frames 61", "send UIRoot/Game-View NewGame", "frames 1");
		Assert.Equal(0, GameView.GetInstance().Stage);
		Assert.Equal("Stage 1-1", Scenes.Text(G + "NextStage-Panel/Label"));
		Assert.Null(Scenes.Find(G + "Board/Gem0-0"));
		Scenes.Run("frames 60");
		Assert.True(Playing());
		Assert.Equal(Out, P(PauseP));
	}

	/// <summary>
	/// Back reaches the main menu within 121 frames, restarts the music and shows an interstitial;
	/// a later pause still slides in.
	/// </summary>
	[Fact]
	public void BackFromPauseToMainMenu()
	{
		Scenes.Play();
		Scenes.Run(Pause, "frames 61");
		string log = Log("click " + PauseP + "/Back-Button", "frames 121");
		Assert.True(Shown("MainMenu-View"));
		Assert.False(Playing());
		Assert.Null(Scenes.Find(G + "Board/Gem0-0"));
		Assert.Equal(Out, P(PauseP));
		Assert.Contains("Play bgm_3 volume 1 loop", log);
		Assert.Contains("interstitial", log);
		Scenes.Run("click " + Map, "frames 60", Pause, "frames 61");
		Assert.Equal(In, P(PauseP));
	}

	/// <summary>
	/// At the fixed 1/60 s per frame, the clock stopping after 17900 to 18000 frames means just
	/// under 300 s of play. The game-over panel is mid-scale 20 frames later and shrunk to zero by
	/// 60, when the main menu shows.
	/// </summary>
	[Fact]
	public void TimeUpEndsGameToMainMenu()
	{
		Scenes.Play();
		int n = 0;
		while (Playing() && n++ < 18100)
			Scene.RunFrames(1);
		Assert.InRange(n, 17900, 18000);
		Scenes.Run("frames 20");
		Assert.InRange(Scenes.Find(Over).transform.localScale.x, 0.5f, 0.99f);
		Assert.False(Shown("MainMenu-View"));
		string log = Log("frames 40");
		Assert.Equal("(0, 0, 0)", S(Over));
		Assert.True(Shown("MainMenu-View"));
		Assert.Null(Scenes.Find(G + "Board/Gem0-0"));
		Assert.Contains("interstitial", log);
		Assert.Contains("GA FailLevel Level 1", log);
	}

	/// <summary>
	/// A score of 500 over the stored 0 becomes the high score. The time's-up panel stays at x 768
	/// for 60 frames and sits at x −768 by 185, with the name panel in; the typed name is saved and
	/// game over follows.
	/// </summary>
	[Fact]
	public void TimeUpNewHighScoreStoresScoreAndName()
	{
		Scenes.Play();
		GameView.GetInstance().Score = 500;
		Scenes.Run(TimeUp, "frames 60");
		Assert.Equal("(768, 0, 0)", P(G + "TimesUp-Panel"));
		Scenes.Run("frames 125");
		Assert.Equal(Out, P(G + "TimesUp-Panel"));
		Assert.False(Playing());
		Assert.Equal(500, U.GetHighScore());
		Assert.Equal(In, P(NewScore));
		Scenes.Run("type " + NewScore + "/Input Ann", "click " + NewScore + "/OKButton", "frames 121");
		Assert.Equal("Ann", U.GetUserName());
		Assert.Equal(Out, P(NewScore));
		Assert.Equal(In, P(Over));
	}

	/// <summary>
	/// A score equal to the high score still asks for a name, and an empty name is saved as HIGH
	/// SCORE. Replay then restarts at 1-1 with a zero score.
	/// </summary>
	[Fact]
	public void TimeUpEqualHighScoreEmptyNameThenReplay()
	{
		Scenes.Game();
		Scenes.Run("send " + Map + " GoStage 3", "click " + Map, "frames 60");
		U.SetNewHighScore(700);
		GameView.GetInstance().Score = 700;
		Scenes.Run(TimeUp, "frames 185");
		Assert.Equal(In, P(NewScore));
		Scenes.Run("click " + NewScore + "/OKButton", "frames 1");
		Assert.Equal("HIGH SCORE", U.GetUserName());
		Scenes.Run("send UIRoot/Game-View Replay");
		Assert.Equal("Stage 1-1", Scenes.Text(G + "NextStage-Panel/Label"));
		Assert.Equal(0, GameView.GetInstance().Score);
		Scenes.Run("frames 60");
		Assert.True(Playing());
	}

	/// <summary>
	/// A score of 1000 on stage 1 shows game over in place without the name panel. A score of 300,
	/// below the 800 high score, slides game over in and keeps 800; going back to the menu parks
	/// game over at x 768.
	/// </summary>
	[Fact]
	public void TimeUpAtTargetOrUnderHighScore()
	{
		Scenes.Play();
		U.SetNewHighScore(800);
		GameView.GetInstance().Score = 1000;
		Scenes.Run(TimeUp, "frames 185");
		Assert.Equal("(0, 0, 0)", P(Over));
		Assert.Equal(Out, P(NewScore));
		GameView.GetInstance().Score = 300;
		Scenes.Run(TimeUp, "frames 185");
		Assert.Equal(In, P(Over));
		Assert.Equal(Out, P(NewScore));
		Assert.Equal(800, U.GetHighScore());
		Scenes.Run("send UIRoot/Game-View BackMainMenu", "frames 121");
		Assert.True(Shown("MainMenu-View"));
		Assert.Equal("(768, 0, 0)", P(Over));
	}
}
