// Jobs 4, 5, 9, 10, 13, 14, 15, 16, 21 from the start's scene, then the rules they rest on.
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game scene through the Scenes helper and checks what the game visibly does: swaps,
/// scoring labels, paid hints and refreshes, collect goals, stage flow, the tutorial and the skill
/// effects. Each test starts from Scenes.Play or Scenes.Game and then drives the game by clicking,
/// sending messages or calling manager singletons directly. It advances time with "frames N"
/// commands before reading transforms, label texts and alphas. The small static helpers below read
/// the shared singletons and scene objects, so each assertion reflects whatever state earlier steps
/// in the same test left behind.
/// </summary>
public class PlayTests
{
	/// <summary>
	/// G prefixes every game-view path, and OK is a Scenes.Run command that clicks the tutorial
	/// window's button to advance one tutorial step.
	/// </summary>
	const string G = Scenes.GamePath;
	const string OK = "click " + G + "Training/Window/OK-Button";

	/// <summary>
	/// The result of Scenes.Find is dereferenced directly, so a path that finds nothing throws
	/// instead of returning null.
	/// </summary>
	static Transform T(string path)
	{
		return Scenes.Find(G + path).transform;
	}

	static bool Playing()
	{
		return GameEngine.GetInstance().GameTimePlaying();
	}

	static int Corns()
	{
		return UserManager.GetInstance().Corns;
	}

	static string Tip()
	{
		return Scenes.Text(G + "Training/Window/Text");
	}

	/// <summary>
	/// The 8x8 grid is flattened row-major, so i=10 reads Gem(1,2); comparing two such strings
	/// shows whether the deal changed.
	/// </summary>
	static string Board()
	{
		string s = "";
		for (int i = 0; i < 64; i++)
			s += Scenes.Gem(i / 8, i % 8);
		return s;
	}

	/// <summary>
	/// Only direct children of Game-View named FloatingText(Clone) are read, in child order.
	/// </summary>
	static List<string> Floats()
	{
		List<string> list = new List<string>();
		Transform v = Scenes.Find("UIRoot/Game-View").transform;
		for (int i = 0; i < v.childCount; i++)
			if (v.GetChild(i).name == "FloatingText(Clone)")
				list.Add(v.GetChild(i).GetComponent<UILabel>().text);
		return list;
	}

	/// <summary>
	/// The 62 frames run first let the previous call's labels expire, which the test at 87-88
	/// relies on as well; then combo score v is sent and the new labels are joined with spaces,
	/// giving "" when none appear.
	/// </summary>
	static string Words(int v)
	{
		Scenes.Run("frames 62", "send UIRoot/Game-View AddScoreByCombo " + v);
		return string.Join(" ", Floats());
	}

	/// <summary>
	/// Sums the three collect bars, so any result above zero means at least one goal has
	/// progressed.
	/// </summary>
	static float Fill()
	{
		float f = 0;
		for (int i = 1; i < 4; i++)
			f += Scenes.Get<UIFilledSprite>(G + "GemCollect-Panel/Collect" + i + "/Bar").fillAmount;
		return f;
	}

	[Fact]
	public void SwapLinesUpScoresOrIsUndone()
	{
		Scenes.Play();
		int[] b = null;
		// Finds the first horizontal neighbours holding different gems whose swap makes no match;
		// x stops at 6 so x+1 stays on the board, and if no pair exists b stays null and b[0]
		// throws.
		for (int x = 0; x < 7 && b == null; x++)
			for (int y = 0; y < 8 && b == null; y++)
				if (Scenes.Gem(x, y) != Scenes.Gem(x + 1, y) && !Scenes.Matches(x, y, x + 1, y))
					b = new int[] { x, y, x + 1, y };
		int a = Scenes.Gem(b[0], b[1]);
		Scenes.Swap(b);
		// the sprites redrawn from the engine's jewels
		Scenes.Run("send " + G + "Board UpdateSprites");
		// After the redraw the first cell still shows its old gem and the score is still 0, so a
		// swap without a match leaves the board and score unchanged.
		Assert.Equal(a, Scenes.Gem(b[0], b[1]));
		Assert.Equal(0, GameView.GetInstance().Score);
		Scenes.Swap(Scenes.Pair(true));
		// Only labels starting with '+' are summed, so "+30" adds 30 and word labels are skipped;
		// the total must equal the score, meaning every point scored is shown exactly once.
		int s = GameView.GetInstance().Score, sum = 0;
		foreach (string t in Floats())
			if (t[0] == '+')
				sum += int.Parse(t.Substring(1));
		Assert.True(s >= 30 && ComboManager.GetInstance().GetCombo() >= 1);
		Assert.Equal(s, sum);
		Scenes.Run("frames 62");
		Assert.Empty(Floats());
		// Tries up to 12 more matching swaps and stops as soon as any collect bar shows fill.
		for (int i = 0; i < 12 && Fill() == 0; i++)
			Scenes.Swap(Scenes.Pair(true));
		Assert.True(Fill() > 0);
	}

	[Fact]
	public void LabelsShowTheirValues()
	{
		Scenes.Game();
		Assert.Equal("Stage 1", Scenes.Text(G + "CompleteLevel-Panel/NextStage-Label"));
		Assert.Equal(0, Scenes.Get<UILabel>(G + "CompleteLevel-Panel/LevelComplete-Label").alpha);
		GameView v = GameView.GetInstance();
		v.Score = 120;
		v.Stage = 4;
		v.Target = 3000;
		ComboManager.GetInstance().AddCombo();
		UserManager.GetInstance().SetUserName("Ann");
		UserManager.GetInstance().SetNewHighScore(77);
		// A single frame is enough for all the labels to pick up the values set directly above.
		Scenes.Run("frames 1");
		Assert.Equal("120", Scenes.Text(G + "Score-Label"));
		Assert.Equal("Stage 4", Scenes.Text(G + "Stage-Label"));
		Assert.Equal("Target 3000", Scenes.Text(G + "Target-Label"));
		Assert.Equal("Combo 1", Scenes.Text(G + "Combo-Label"));
		Assert.Equal("Stage 5", Scenes.Text(G + "CompleteLevel-Panel/NextStage-Label"));
		Assert.Equal(1, Scenes.Get<UILabel>(G + "CompleteLevel-Panel/LevelComplete-Label").alpha);
		Assert.Equal("Target 5000", Scenes.Text(G + "CompleteLevel-Panel/NextTarget-Label"));
		Assert.Equal("Ann", Scenes.Text("UIRoot/MainMenu-View/HighScore-Label"));
		Assert.Equal("77", Scenes.Text("UIRoot/MainMenu-View/HighScoreValue-Label"));
	}

	[Fact]
	public void HintBuysAMarkerOnAMatchingPair()
	{
		Scenes.Play();
		Scenes.Swap(Scenes.Pair(true));
		Transform m = T("Board/Hint-Marker");
		Assert.Equal(-1536, m.localPosition.x);
		// Exactly 40 coins pay for one hint, so the balance returns to 0.
		UserManager.GetInstance().AddCorns(40);
		Scenes.Run("click " + G + "Hint-Button");
		Assert.Equal(0, Corns());
		// Dividing the marker position by 80 gives board coordinates, and a fractional part picks
		// the neighbour: px 2.5 checks cells 2 and 3, while px 2.0 keeps column 2.
		float px = m.localPosition.x / 80, py = m.localPosition.y / 80;
		int x = (int)px, y = (int)py;
		Assert.True(Scenes.Matches(x, y, px > x ? x + 1 : x, py > y ? y + 1 : y));
	}

	[Fact]
	public void RefreshDealsAgain()
	{
		Scenes.Play();
		// Exactly 240 coins pay for one refresh.
		UserManager.GetInstance().AddCorns(240);
		string b = Board();
		Scenes.Run("click " + G + "Refresh-Button");
		Assert.Equal(0, Corns());
		Assert.NotEqual(b, Board());
		Assert.Equal(-1536, T("Board/Hint-Marker").localPosition.x);
		// A cell swapped with itself must not count as a match, and Pair(true) must still find a
		// move on the new deal.
		Assert.False(Scenes.Matches(0, 0, 0, 0));
		Assert.NotNull(Scenes.Pair(true));
	}

	[Fact]
	public void GoalsMetWinTheStage()
	{
		Scenes.Play();
		GemCollectPanel c = GemCollectPanel.GetInstance();
		// For 80 rounds, adds one gem of each type 1 to 5 that is a collect goal (IsCollectType
		// above 0), which is enough to meet every goal and stop play.
		for (int i = 0; i < 80; i++)
			for (int t = 1; t < 6; t++)
				if (c.IsCollectType(t) > 0)
					c.AddType(t);
		Assert.False(Playing());
		Assert.Equal(299, Corns());
		Scenes.Run("frames 30");
		Assert.Equal(1, T("CompleteLevel-Panel").localScale.x, 3);
		Assert.Equal(1, Scenes.Get<UISprite>(G + "CompleteLevel-Panel/Share-Button").alpha);
		Assert.Equal("se_victory3", MusicManager.GetInstance().channels[2].clip.name);
		// Closing the victory raises the user's stage to 2, slides Map-View to x 0 and removes the
		// board's gems.
		Scenes.Run("send UIRoot/Game-View StageVictoryClose", "frames 20");
		Assert.Equal(2, UserManager.GetInstance().Stage);
		Assert.Equal(0, Scenes.Find("UIRoot/Map-View").transform.localPosition.x);
		Assert.Equal("Stage 2", Scenes.Text("UIRoot/Map-View/Stage-Label"));
		Assert.Null(Scenes.Find(G + "Board/Gem0-0"));
	}

	[Fact]
	public void NextStagePanelStartsTheNextGame()
	{
		Scenes.Play();
		Transform p = T("NextStage-Panel");
		Scenes.Run("click " + G + "NextStage-Panel", "frames 20");
		Assert.Equal(1, GameView.GetInstance().Stage);
		// These sends are issued in sequence before the panel is checked, and afterwards the
		// panel's label reads "Stage 1-2".
		Scenes.Run("send UIRoot ShowView 6", "send " + G + "Board GameDestroy", "send UIRoot/Game-View NotifyGameClearFinishExt");
		Assert.Equal(0, Scenes.Find("UIRoot/Game-View").transform.localPosition.x);
		Assert.Equal("Stage 1-2", Scenes.Text(G + "NextStage-Panel/Label"));
		Scenes.Run("frames 30");
		Assert.Equal(1, p.localScale.x, 3);
		Assert.False(Playing());
		// Play has not started 30 frames after the panel appears and has started 20 frames later,
		// by which point the stage has become 2.
		Scenes.Run("frames 20");
		Assert.True(Playing());
		Assert.Equal(2, GameView.GetInstance().Stage);
		Assert.Equal(-45, p.localPosition.x, 3);
		Assert.NotNull(Scenes.Find(G + "Board/Gem0-0"));
	}

	[Fact]
	public void ReachingTheTargetShowsStageComplete()
	{
		Scenes.Play();
		// 999 points leave the panel at scale 0.001 and one more point brings it to 1, so the
		// panel opens once the total reaches 1000.
		Scenes.Run("send UIRoot/Game-View AddScore 999");
		Assert.Equal(0.001f, T("StageComplete-Panel").localScale.x);
		Scenes.Run("send UIRoot/Game-View AddScore 1");
		Assert.Equal(1, T("StageComplete-Panel").localScale.x);
	}

	[Fact]
	public void TutorialWalksItsElevenSteps()
	{
		Scenes.Play();
		Transform w = T("Training/Window");
		Assert.Equal("Swap jewels to match three.", Tip());
		// Three matching swaps lead to the "Of course" step, after which each OK click shows the
		// next of the seven step texts in order.
		for (int i = 0; i < 3; i++)
			Scenes.Swap(Scenes.Pair(true));
		Assert.StartsWith("Of course", Tip());
		string[] s = { "Power up: Axe", "Power up: Time", "Power up: Hint", "Power up: Refresh", "Time progress", "Coins you", "Star your" };
		for (int i = 0; i < 7; i++)
		{
			Scenes.Run(OK, "frames 1");
			Assert.StartsWith(s[i], Tip());
			// At the Hint step (i == 2), both the tutorial root and its window are moved to new
			// positions.
			if (i == 2)
			{
				Assert.Equal(new Vector3(-100, -450, -0.02f), T("Training").localPosition);
				Assert.Equal(new Vector3(100, 0, 0), w.localPosition);
			}
		}
		// After the last step the window sits at x 280 and TRAINING_FLAG is saved as 1.
		Assert.Equal(new Vector3(280, 0, 0), w.localPosition);
		Assert.Equal(1, PlayerPrefs.GetInt("TRAINING_FLAG"));
	}

	[Fact]
	public void TwoLinesOfAnElementShowItsSkill()
	{
		Scenes.Play();
		SkillManager k = SkillManager.GetInstance();
		// A single type-1 add shows no effect and a second one does; the White effect appears at
		// once, while Fire appears only after 30 frames and is gone 32 frames later.
		k.AddType(1);
		Assert.Null(Scenes.Find(G + "Skills/Effect-Fire(Clone)"));
		k.AddType(1);
		k.AddType(7);
		k.AddType(7);
		Assert.NotNull(Scenes.Find(G + "Skills/Effect-White(Clone)"));
		Scenes.Run("frames 30");
		Assert.NotNull(Scenes.Find(G + "Skills/Effect-Fire(Clone)"));
		Scenes.Run("frames 32");
		Assert.Null(Scenes.Find(G + "Skills/Effect-Fire(Clone)"));
	}

	[Fact]
	public void CollectTickAndVictoryAtWaterLevel()
	{
		Scenes.Play();
		GemCollectPanel c = GemCollectPanel.GetInstance();
		for (int i = 0; i < 20; i++)
		{
			// Across 20 draws type 2 is never chosen, and the slot numbers for types 1, 3 and 4
			// add up to 1+2+3 = 6, so those three types fill all three slots.
			c.GenerateRandomCollectGems(5, 2);
			Assert.Equal(0, c.IsCollectType(2));
		}
		Assert.Equal(6, c.IsCollectType(1) + c.IsCollectType(3) + c.IsCollectType(4));
		Assert.Equal(102, c.MAX_COLLECT_NUM);
		// MAX_COLLECT_NUM is raised from 102 to 1000; type 4 is left one gem short, so play stops
		// only on the 712th type-4 gem.
		c.MAX_COLLECT_NUM = 1000;
		for (int i = 0; i < 712; i++)
		{
			c.AddType(1);
			c.AddType(2);
			c.AddType(3);
			if (i < 711)
				c.AddType(4);
		}
		Assert.True(Playing());
		c.AddType(4);
		Assert.False(Playing());
		// IsCollectType returns the slot number used in the Collect path, and that slot's
		// OK-Sprite only shows after one more type-4 gem.
		Assert.Equal(0, Scenes.Get<UISprite>(G + "GemCollect-Panel/Collect" + c.IsCollectType(4) + "/OK-Sprite").alpha);
		c.AddType(4);
		Assert.Equal(1, Scenes.Get<UISprite>(G + "GemCollect-Panel/Collect" + c.IsCollectType(4) + "/OK-Sprite").alpha);
	}

	[Fact]
	public void TutorialStepsOnlyInOrderOnceAndNotAfterFinish()
	{
		Scenes.Play();
		TrainingManager t = TrainingManager.GetInstance();
		Transform h = T("Hint-Button");
		// Steps 3 and 12 out of order are ignored, so only step 1 shows, with the tutorial at x
		// -280.
		t.ShowStep(3, h);
		t.ShowStep(1, h);
		t.ShowStep(12, h);
		Assert.Equal("Swap jewels to match three.", Tip());
		Assert.Equal(-280, T("Training").localPosition.x);
		Scenes.Run(OK);
		Assert.False(T("Training").gameObject.active);
		// Steps 2 to 4 are shown, then seven OK clicks finish the tutorial and save the flag.
		for (int s = 2; s < 5; s++)
			t.ShowStep(s, h);
		for (int i = 0; i < 7; i++)
			Scenes.Run(OK);
		Assert.Equal(1, PlayerPrefs.GetInt("TRAINING_FLAG"));
		// Reloads the level and starts a new game through the menu and map; with the flag saved,
		// the tutorial stays hidden and its text is empty.
		Application.LoadLevel(1);
		Scenes.Run("frames 2", "click UIRoot/MainMenu-View/NewGame-Button", "click " + Scenes.WindowPath + "OKButton", "click UIRoot/Map-View", "frames 60");
		Assert.True(Playing());
		Assert.False(T("Training").gameObject.active);
		Assert.Equal("", Tip());
	}

	[Fact]
	public void NextStageLabelAtAFifthStage()
	{
		Scenes.Game();
		NextStageClick n = Scenes.Get<NextStageClick>(G + "NextStage-Panel");
		// The label rolls over between stages 10 and 11: 10 reads "2-5" and 11 reads "3-1".
		n.SetStage(10);
		Assert.Equal("Stage 2-5", Scenes.Text(G + "NextStage-Panel/Label"));
		n.SetStage(11);
		Assert.Equal("Stage 3-1", Scenes.Text(G + "NextStage-Panel/Label"));
	}

	[Fact]
	public void ScoreWordsStrictlyPastTheirTiers()
	{
		Scenes.Play();
		// A word appears only when the score is strictly above 80, 120, 200 or 300, and 0 shows
		// nothing; the score total is 80+81+120+121+200+201+300+301 = 1404.
		Assert.Equal("", Words(0));
		Assert.Equal("+80", Words(80));
		Assert.Equal("+81 Good!", Words(81));
		Assert.Equal("+120 Good!", Words(120));
		Assert.Equal("+121 Great!", Words(121));
		Assert.Equal("+200 Great!", Words(200));
		Assert.Equal("+201 Excelent!", Words(201));
		Assert.Equal("+300 Excelent!", Words(300));
		Assert.Equal("+301 Wowooooo!", Words(301));
		Assert.Equal(1404, GameView.GetInstance().Score);
	}

	[Fact]
	public void TooFewCoinsOpenTheBuyWindow()
	{
		Scenes.Play();
		Scenes.Swap(Scenes.Pair(true));
		// 39 coins, one short of a hint, leave the marker unmoved and open a message window of
		// type 5.
		UserManager.GetInstance().AddCorns(39);
		Scenes.Run("click " + G + "Hint-Button");
		Assert.Equal(-1536, T("Board/Hint-Marker").localPosition.x);
		Assert.Equal("Not enough gold coins!!! get more???", Scenes.Text(Scenes.WindowPath + "Message-Label"));
		Assert.Equal(5, MessageWindow.GetInstance().Type);
		// Clicking OK replaces the message window with the GoldCornsWindow.
		Scenes.Run("click " + Scenes.WindowPath + "OKButton", "frames 1");
		Assert.Null(Scenes.Find("UIRoot/MessageWindow/Window(Clone)"));
		Assert.NotNull(Scenes.Find("UIRoot/MessageWindow/GoldCornsWindow(Clone)"));
		UserManager.GetInstance().AddCorns(200);
		string b = Board();
		// With 239 coins and the coin window open, a refresh changes neither the board nor the
		// balance, and the message type stays 5.
		Scenes.Run("click " + G + "Refresh-Button");
		Assert.Equal(b, Board());
		Assert.Equal(5, MessageWindow.GetInstance().Type);
		Assert.Equal(239, Corns());
	}

	[Fact]
	public void TapsWhilePausedDoNothing()
	{
		Scenes.Play();
		UserManager.GetInstance().AddCorns(500);
		// While paused, a swap, a hint and a refresh all change nothing, and no message window
		// opens.
		Scenes.Run("click " + G + "Pause-Button");
		string b = Board();
		Scenes.Swap(Scenes.Pair(true));
		Scenes.Run("click " + G + "Hint-Button", "click " + G + "Refresh-Button");
		Assert.Equal(b, Board());
		Assert.Equal(0, GameView.GetInstance().Score);
		Assert.Equal(500, Corns());
		Assert.Null(Scenes.Find("UIRoot/MessageWindow/Window(Clone)"));
	}

	[Fact]
	public void ClearAfterAFifthStageShowsStageClear()
	{
		Scenes.Play();
		UserManager.GetInstance().Stage = 6;
		// With the user at stage 6, finishing a clear slides StageClear-View to x 0 instead of the
		// map and removes the board.
		Scenes.Run("send UIRoot/Game-View NotifyGameClearFinish", "frames 1");
		Assert.Equal(0, Scenes.Find("UIRoot/StageClear-View").transform.localPosition.x);
		Assert.Equal(-1536, Scenes.Find("UIRoot/Map-View").transform.localPosition.x);
		Assert.Null(Scenes.Find(G + "Board/Gem0-0"));
	}

	[Fact]
	public void SkillQueueRules()
	{
		Scenes.Play();
		SkillManager k = SkillManager.GetInstance();
		// The repeat count starts at 1, and AddTypeEx(2) is rejected twice until 150 ms have
		// passed; after that it is accepted and the count rises to 2.
		Assert.Equal(1, k.GetRepeatCount());
		Assert.False(k.AddTypeEx(2));
		Assert.False(k.AddTypeEx(2));
		Assert.Equal(1, k.GetRepeatCount());
		Thread.Sleep(150);
		Assert.True(k.AddTypeEx(2));
		Assert.Equal(2, k.GetRepeatCount());
		Assert.Null(Scenes.Find(G + "Skills/Effect-Water(Clone)"));
		// Nine type-4 adds leave the count at 7 rather than 9, and adding a different type resets
		// it to 1.
		for (int i = 0; i < 9; i++)
			k.AddType(4);
		Assert.Equal(7, k.GetRepeatCount());
		k.AddType(1);
		Assert.Equal(1, k.GetRepeatCount());
	}
}
