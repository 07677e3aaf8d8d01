// The host's part of the scenes: builds level 0 (the intro logo) and level 1 (the game) from
// objects, components, fields and prefabs, as the engine's scene files would; no game logic.
// Sprites and sound clips are blank placeholders: names only.
using UnityEngine;

/// <summary>
/// Builds each scene in code; other classes and the tests reach the objects by name paths such as
/// UIRoot/Game-View/Pause-Panel, so renaming or reparenting an object here breaks those lookups.
/// </summary>
public static class Levels
{
	public static void Build(int level)
	{
		// Only 0 builds the logo; every other number, including 2 or a negative one, builds the
		// game scene.
		if (level == 0)
			BuildLogo();
		else
			BuildGame();
	}

	/// <summary>
	/// Creates a named object under parent, or as a root when parent is null, and places it at (x,
	/// y, 0).
	/// </summary>
	static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		// Position is set after parenting, so x and y are local to the parent rather than to the
		// world.
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	static UILabel Label(string name, Transform parent, string text, float x = 0, float y = 0)
	{
		UILabel label = Make(name, parent, x, y).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static UISprite Sprite(string name, Transform parent, string sprite, float x = 0, float y = 0)
	{
		UISprite s = Make(name, parent, x, y).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	static UIPanel Panel(string name, Transform parent, float x = 0, float y = 0)
	{
		return Make(name, parent, x, y).AddComponent<UIPanel>();
	}

	/// <summary>
	/// A button is a sprite whose sprite name is the object's own name, plus the click component T.
	/// The object is returned so callers can add more, as the OK and NO buttons get a
	/// UIImageButton.
	/// </summary>
	static GameObject Button<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
	{
		GameObject o = Sprite(name, parent, name, x, y).gameObject;
		o.AddComponent<T>();
		return o;
	}

	/// <summary>
	/// The dot is only a template handed to FireLogo as logoDotPrefab; the intro test later counts
	/// 65 objects named LogoDot(Clone) and expects maxEmission to drop below 10 before level 1
	/// loads.
	/// </summary>
	static void BuildLogo()
	{
		GameObject dot = new GameObject("LogoDot");
		dot.AddComponent<DotMoveTo>();
		ParticleEmitter emitter = dot.AddComponent<ParticleEmitter>();
		emitter.minEmission = 10;
		emitter.maxEmission = 20;
		new GameObject("FireLogo").AddComponent<FireLogo>().logoDotPrefab = Scene.Prefab(dot);
	}

	static void BuildGame()
	{
		Transform root = new GameObject("UIRoot").transform;
		UIManager ui = root.gameObject.AddComponent<UIManager>();

		// Views are siblings under UIRoot, and the tests count a view as shown only when it sits
		// at (0, 0, 0).
		Transform menu = Make("MainMenu-View", root).transform;
		Button<NewGameButton>("NewGame-Button", menu, 0, 100);
		Button<GameHelpButton>("Help-Button", menu, 0, -100);
		Label("HighScore-Label", menu, "", -100, -300).gameObject.AddComponent<HighScoreLabel>();
		Label("HighScoreValue-Label", menu, "", 100, -300).gameObject.AddComponent<HighScoreValueLabel>();

		Transform game = Make("Game-View", root).transform;
		BuildGameView(game);

		Transform clear = Make("StageClear-View", root).transform;
		Label("Label", clear, "Stage clear!");

		Transform about = Make("About-View", root).transform;
		UIPanel aboutPanel = Panel("About-Panel", about);
		aboutPanel.clipRange = new Vector4(0, 0, 600, 800);
		Label("About-Label", aboutPanel.transform, "About").gameObject.AddComponent<AutoScrollLabel>();
		Button<AboutBackButton>("Back-Button", about, 0, -450);

		Transform shop = Make("Shop-View", root).transform;
		Label("Label", shop, "Coins shop");

		Transform map = Make("Map-View", root).transform;
		MapPanel mapPanel = map.gameObject.AddComponent<MapPanel>();
		mapPanel.stageLabel = Label("Stage-Label", map, "");

		// An array position is the view index that UIManager.ShowView takes, so reordering this
		// array changes which view an index opens; every view must be built before this line.
		ui.views = new GameObject[] { menu.gameObject, game.gameObject, clear.gameObject, about.gameObject, shop.gameObject, map.gameObject };

		MessageWindow messages = Make("MessageWindow", root).AddComponent<MessageWindow>();
		// The window is built as a root and turned into a prefab, and the tests find its copies
		// under UIRoot/MessageWindow. Each of its OK and NO buttons keeps a child named Label,
		// whose text changes per window type: a warning shows OK on the NO button.
		Transform window = new GameObject("Window").transform;
		Label("Label", window, "");
		Label("Message-Label", window, "");
		GameObject ok = Button<MessageOKButton>("OKButton", window, -100, -100);
		ok.AddComponent<UIImageButton>();
		Label("Label", ok.transform, "OK");
		GameObject no = Button<MessageNOButton>("NOButton", window, 100, -100);
		no.AddComponent<UIImageButton>();
		Label("Label", no.transform, "NO");
		// A click target above the buttons; in the tests a click on it leaves the window open.
		Button<MessageWindowBlankClick>("Blank", window, 0, 200);
		messages.messageWindowPrefab = Scene.Prefab(window.gameObject);
		Transform corns = new GameObject("GoldCornsWindow").transform;
		Label("Label", corns, "Buy gold coins");
		// The close button reuses the NO button's handler, so it closes this window the same way.
		Button<MessageNOButton>("Close-Button", corns, 0, -200);
		messages.goldCornsPurchaseWindowPrefab = Scene.Prefab(corns.gameObject);

		GameObject waiting = new GameObject("Waiting");
		Label("WaitingLabel", waiting.transform, "");
		new GameObject("WaitingWindow").AddComponent<WaitingWindow>().waitingWindowPrefab = Scene.Prefab(waiting);

		GameObject text = new GameObject("FloatingText");
		// The UILabel is required: FloatingTextManager.DisplayTextAt fetches it from each copy and
		// sets its text.
		text.AddComponent<UILabel>();
		new GameObject("FloatingTextManager").AddComponent<FloatingTextManager>().textPrefab = Scene.Prefab(text);

		GameObject music = new GameObject("MusicManager");
		MusicManager musicManager = music.AddComponent<MusicManager>();
		// Clip order must match the SE and BGM enums, since MusicManager indexes these arrays by
		// enum value: SE_POP is 0, so se_pop must come first.
		musicManager.seClips = new AudioClip[] { Clip("se_pop"), Clip("se_pass"), Clip("se_game_start"), Clip("se_victory3") };
		musicManager.bgmClips = new AudioClip[] { Clip("bgm_3") };
		// Four effect channels, indexed 0 to 3 by PlaySE, and a fifth AudioSource kept for music
		// alone.
		musicManager.channels = new AudioSource[4];
		for (int i = 0; i < 4; i++)
			musicManager.channels[i] = music.AddComponent<AudioSource>();
		musicManager.musicSource = music.AddComponent<AudioSource>();

		new GameObject("IABConnection").AddComponent<IABConnection>();
		new GameObject("MyUnityGameObjectReceiver").AddComponent<MyUnityGameObjectReceiver>();
		GameObject google = new GameObject("GoogleIAB");
		google.AddComponent<GoogleIABInit>();
		google.AddComponent<MyGoogleIABEventListener>();
		new GameObject("GameWindow").AddComponent<GameWindow>();
		new GameObject("PureMVCMain").AddComponent<PureMVCMain>();
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	static void BuildGameView(Transform game)
	{
		GameView view = game.gameObject.AddComponent<GameView>();
		// Time's up starts parked at x 768, and the pause and new-score panels at x −768; the
		// tests treat those as hidden and (0, 0, -2) as slid in.
		Label("Label", Panel("TimesUp-Panel", game, 768).transform, "Time's up!");
		UIPanel gameOver = Panel("GameOver-Panel", game);
		Label("Label", gameOver.transform, "Game over");
		view._gameoverPanel = gameOver;
		Transform pause = Panel("Pause-Panel", game, -768).transform;
		pause.gameObject.AddComponent<PausePanelClick>();
		Button<PauseContinueButton>("Continue-Button", pause, 0, 100);
		Button<PauseNewGameButton>("NewGame-Button", pause, 0, 0);
		Button<PauseBackButton1>("Back-Button", pause, 0, -100);
		Transform newScore = Panel("NewScore-Panel", game, -768).transform;
		Make("Input", newScore).AddComponent<UIInput>();
		Button<NewHighScoreOKButton>("OKButton", newScore, 0, -100);
		view._nextStagePanel = Panel("NextStage-Panel", game);
		view._nextStagePanel.gameObject.AddComponent<NextStageClick>();
		Label("Label", view._nextStagePanel.transform, "");
		view._completeLevelPanel = Panel("CompleteLevel-Panel", game);
		Transform complete = view._completeLevelPanel.transform;
		Label("LevelComplete-Label", complete, "Level complete!", 0, 100);
		Label("NextStage-Label", complete, "").gameObject.AddComponent<GameViewNextStageLabel>();
		Label("NextTarget-Label", complete, "", 0, -50).gameObject.AddComponent<GameViewNextTargetLabel>();
		UISprite share = Sprite("Share-Button", complete, "Share-Button", 0, -150);
		share.alpha = 0;
		share.gameObject.AddComponent<FacebookShareButton>();
		GameObject stageComplete = Make("StageComplete-Panel", game, 0, 300);
		// The stage-complete panel starts at scale 0.001; after a stage starts, the tests expect
		// it at exactly 0.
		stageComplete.transform.localScale = new Vector3(0.001f, 0.001f, 0.001f);
		stageComplete.AddComponent<StageCompletePanel>();
		Label("Label", stageComplete.transform, "Target reached!");

		Label("Score-Label", game, "", -200, 450).gameObject.AddComponent<GameViewScoreLabel>();
		Label("Stage-Label", game, "", 0, 450).gameObject.AddComponent<GameViewStageLabel>();
		Label("Target-Label", game, "", 200, 450).gameObject.AddComponent<GameViewTargetLabel>();
		Label("Combo-Label", game, "", 200, 400).gameObject.AddComponent<GameViewComboLabel>();
		Sprite("ScoreFactor-Sprite", game, "ScoreFactor", -200, 400).gameObject.AddComponent<ScoreFactorSplash>();

		GemCollectPanel collect = Make("GemCollect-Panel", game, 0, 350).AddComponent<GemCollectPanel>();
		UIFilledSprite[] bars = new UIFilledSprite[3];
		UISprite[] gems = new UISprite[3];
		UILabel[] okLabels = new UILabel[3];
		UISprite[] okSprites = new UISprite[3];
		for (int i = 0; i < 3; i++)
		{
			// Slots sit at x −200, 0 and 200 (i × 200 − 200), each with the same four children,
			// reached in the tests as Collect1/Gem to Collect3/Gem.
			Transform slot = Make("Collect" + (i + 1), collect.transform, i * 200 - 200, 0).transform;
			bars[i] = Make("Bar", slot).AddComponent<UIFilledSprite>();
			gems[i] = Sprite("Gem", slot, "");
			okLabels[i] = Label("OK-Label", slot, "OK");
			okSprites[i] = Sprite("OK-Sprite", slot, "OK");
		}
		// The arrays only gather the parts; GemCollectPanel takes them as three numbered fields
		// each, slot 1 first.
		collect._collectSprite1 = bars[0]; collect._collectSprite2 = bars[1]; collect._collectSprite3 = bars[2];
		collect.gemSprite1 = gems[0]; collect.gemSprite2 = gems[1]; collect.gemSprite3 = gems[2];
		collect._okLabel1 = okLabels[0]; collect._okLabel2 = okLabels[1]; collect._okLabel3 = okLabels[2];
		collect.okSprite1 = okSprites[0]; collect.okSprite2 = okSprites[1]; collect.okSprite3 = okSprites[2];

		// The board origin is (−280, −280) in the game view. The gem prefab needs both UISprite
		// and GemClick, and the tests find its copies as Board/Gem7-7 and similar.
		GameEngine engine = Make("Board", game, -280, -280).AddComponent<GameEngine>();
		GameObject gem = new GameObject("Gem");
		gem.AddComponent<UISprite>();
		gem.AddComponent<GemClick>();
		engine.gemPrefab = Scene.Prefab(gem);
		// The hint marker starts at x −1536 (−768 × 2); once play begins, the stage test expects
		// it to have left that spot.
		engine.hintMarker = Sprite("Hint-Marker", engine.transform, "Hint", -768 * 2).gameObject;
		// UISlider and NumberSlider share this object; the slider test expects the Foreground's x
		// scale to follow the slider value.
		GameObject slider = Make("Time-Slider", game, 0, 300);
		slider.AddComponent<UISlider>();
		Make("Foreground", slider.transform).AddComponent<UISlicedSprite>();
		engine.timeSlider = slider.AddComponent<NumberSlider>();
		engine.cornsLabel = Label("Corns-Label", game, "", 250, 300).gameObject.AddComponent<NumberLabel>();

		Button<PauseButton>("Pause-Button", game, -300, -450);
		GameObject hint = Button<HintButton>("Hint-Button", game, -100, -450);
		GameObject refresh = Button<RefreshButton>("Refresh-Button", game, 100, -450);
		// Axe and time-plus are plain sprites with no click component, created so the training can
		// point at them.
		GameObject axe = Sprite("Axe-Button", game, "Axe-Button", 300, -450).gameObject;
		GameObject timePlus = Sprite("TimePlus-Button", game, "TimePlus-Button", -300, 300).gameObject;
		Button<GameHelpButton>("Help-Button", game, 300, 450);

		SkillManager skills = Make("Skills", game).AddComponent<SkillManager>();
		skills.skillEffectFirePrefab = Scene.Prefab(new GameObject("Effect-Fire"));
		skills.skillEffectWaterPrefab = Scene.Prefab(new GameObject("Effect-Water"));
		skills.skillEffectWoodPrefab = Scene.Prefab(new GameObject("Effect-Wood"));
		skills.skillEffectStonePrefab = Scene.Prefab(new GameObject("Effect-Stone"));
		skills.skillEffectMetalPrefab = Scene.Prefab(new GameObject("Effect-Metal"));
		skills.skillEffectBlackPrefab = Scene.Prefab(new GameObject("Effect-Black"));
		skills.skillEffectWhitePrefab = Scene.Prefab(new GameObject("Effect-White"));

		TrainingManager training = Make("Training", game).AddComponent<TrainingManager>();
		training.mWindow = Make("Window", training.transform);
		training.bgSprite = Sprite("Bg", training.mWindow.transform, "TrainingBg");
		training.txtLabel = Label("Text", training.mWindow.transform, "");
		Button<TrainingOKButton>("OK-Button", training.mWindow.transform, 0, -100);
		// These targets are objects built earlier in this method, so the training block must stay
		// after them.
		training.collectTarget = collect.gameObject;
		training.chuiTarget = axe;
		training.timePLusTarget = timePlus;
		training.hint5Target = hint;
		training.refreshTarget = refresh;
		training.timeTarget = slider;
		training.money8Target = engine.cornsLabel.gameObject;
		training.goodLuckTarget = engine.gameObject;
	}
}
