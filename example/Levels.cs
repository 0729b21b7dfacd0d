// The engine's part of the game: each level built in code, with the objects its scripts look up and plain
// values. Art is a blank placeholder (an empty sprite, text or material); what can be tapped has a BoxCollider.
using UnityEngine;

public static class Levels
{
	public static void RegisterAll ()
	{
		Host.Register("StageSelect", StageSelect);
		Host.Register("LoadingScene", LoadingScene);
		Host.Register("Stage01", Stage01);
		Host.Register("GameOver_Stage01", GameOver_Stage01);
		Host.Register("Stage02", Stage02);
		Host.Register("GameOver_Stage02", GameOver_Stage02);
	}

	public static GameObject Obj (string name, float x, float y, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	public static T Prefab<T> (T part) where T : Component
	{
		part.gameObject.SetActive(false);
		return part;
	}

	// Shown by a script only when it is due (the new-record icon and text).
	static GameObject Hidden (GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	static Camera MainCamera (Transform parent = null)
	{
		GameObject g = Obj("Main Camera", 0, 0, parent);
		g.transform.localPosition = new Vector3(0, 0, -10);
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	static GameObject Tappable (string name, float x, float y, Transform parent = null)
	{
		GameObject g = Obj(name, x, y, parent);
		g.AddComponent<BoxCollider>();
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static T Button<T> (string name, float x, float y, Transform parent = null) where T : Component
	{
		GameObject g = Tappable(name, x, y, parent);
		g.AddComponent<ButtonTweenColor>();
		return g.AddComponent<T>();
	}

	static void LoadButton (string name, float x, float y, string levelName)
	{
		Button<ButtonLoadLevel>(name, x, y).levelName = levelName;
	}

	static TextMesh Text (string name, float x, float y, Transform parent = null, string text = "")
	{
		TextMesh t = Obj(name, x, y, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static TextMesh ShadowedText (string name, float x, float y, string text)
	{
		TextMesh t = Text(name, x, y, null, text);
		Text(name + "Shadow", 0, 0, t.transform).gameObject.AddComponent<MeshTextShadowFollow>().target = t;
		return t;
	}

	static void StageSelect ()
	{
		MainCamera().gameObject.AddComponent<UIEvents>();
		LoadButton("Stage01", -1.5f, 3.5f, "Stage01");
		LoadButton("Stage02", 1.5f, 3.5f, "Stage02");
		Button<ButtonQuit>("Quit", -1.5f, 2.25f);
		Button<ButtonRateApp>("RateApp", 1.5f, 2.25f);
		Button<ButtonOpenLeaderBoard>("LeaderBoard", -1.5f, 1);
		Button<ButtonOpenLeaderBoard_Stage02>("LeaderBoard_Stage02", 1.5f, 1);
		Button<ButtonHideBanner>("HideBanner", -1.5f, -0.25f);
		ButtonAnimatorSetTrigger help = Button<ButtonAnimatorSetTrigger>("Help", 1.5f, -0.25f);
		help.animator = help.gameObject.AddComponent<Animator>();
		help.triggerName = "Help";

		HintPage hintPage = Obj("HelpPanel", 0, -6).AddComponent<HintPage>();
		hintPage.pagesTsm = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			hintPage.pagesTsm[i] = Obj("Page" + (i + 1), -6 * i, -6).transform;
			ButtonSetPage setPage = Tappable("SetPage" + (i + 1), -2 + 2 * i, -1.5f).AddComponent<ButtonSetPage>();
			setPage.hintPage = hintPage;
			setPage.page = i + 1;
		}
		hintPage.curPage = 1;

		StageSelectLanguage language = Obj("Language", 0, 0).AddComponent<StageSelectLanguage>();
		language.ch = ShadowedText("Title_ch", 0, 4.5f, "标题").gameObject;
		language.en = ShadowedText("Title_en", 0, 4.5f, "Title").gameObject;

		EnableObjWithPlatform platform = Obj("Platform", 0, 0).AddComponent<EnableObjWithPlatform>();
		platform.androidGameObject = Obj("Android", 0, 0);
		platform.iosGameObject = Obj("iOS", 0, 0);
		Obj("Ads", 0, 0).AddComponent<AdmobRequest>();
		Obj("Analytics", 0, 0).AddComponent<UmengStart>();
		Obj("GameCenter", 0, 0).AddComponent<GameCenterStart_ios>();
		Obj("FrameRate", 0, 0).AddComponent<SetTargetFrameRate>().targetFrameRate = 60;

		GameObject enemyArray = Obj("EnemyArray", 0, -3);
		for (int i = 1; i <= 3; i++)
		{
			Obj("Mesh" + i, -2 + 2 * (i - 1), 0, enemyArray.transform).AddComponent<MeshRenderer>();
			Host.AddResource("Models/NewEnemies/Enemy" + i, Prefab(Obj("Enemy" + i, 0, 0).AddComponent<MeshRenderer>()).gameObject);
		}
		enemyArray.AddComponent<EnemyArray>();
	}

	static void LoadingScene ()
	{
		GUIText loadingText = Obj("LoadingText", 0, 0).AddComponent<GUIText>();
		loadingText.gameObject.AddComponent<LoadingScene>();
		GameObject shadow = Obj("LoadingShadow", 0, 0);
		shadow.AddComponent<GUIText>();
		shadow.AddComponent<GUITextShadowFollow>().target = loadingText;
	}

	static void Stage01 ()
	{
		Transform ui = Obj("UI", 0, 0).transform;
		MainCamera(ui);
		TimerBar timerBar = Obj("TimerBar", 0, 4.4f, ui).AddComponent<TimerBar>();
		timerBar.gameObject.AddComponent<BoxCollider>().size = new Vector3(5, 0.8f, 1);
		timerBar.exitLevelName = "StageSelect";
		timerBar.exitIcon = Obj("ExitIcon", 0, 0, timerBar.transform);
		timerBar.exitIcon.AddComponent<SpriteRenderer>();
		timerBar.timerTextMesh = Text("TimerText", 0, 0, timerBar.transform);
		timerBar.timerShadowTextMesh = Text("TimerShadow", 0, 0, timerBar.transform);
		timerBar.timerBarFillMesh = Obj("Fill", 0, 0, timerBar.transform).AddComponent<MeshRenderer>();
		ScoreDisplay score = Obj("Score", 2, 3.6f, ui).AddComponent<ScoreDisplay>();
		score.scoreGuiText = Text("ScoreText", 0, 0, score.transform);
		score.scoreShadowGuiText = Text("ScoreShadow", 0, 0, score.transform);
		GameObject timer = Obj("Timer", -2, 3.6f, ui);
		timer.AddComponent<GUIText>();
		timer.AddComponent<Timer>().fontSize = 20;

		GameObject gameManager = Obj("GameManager", 0, 0);
		gameManager.AddComponent<Player>();
		Line_Stage01 line = gameManager.AddComponent<Line_Stage01>();
		line.scoreHintPrefab = Prefab(ScoreHint());
		gameManager.AddComponent<LoadLevelOnTimeOver>().levelName = "GameOver_Stage01";

		EnemyEmitter emitter = Obj("EnemyEmitter", 0, 0).AddComponent<EnemyEmitter>();
		emitter.radius = 6;
		emitter.enemyPrefabs = new[] { Tile("red", Color.red), Tile("green", Color.green), Tile("blue", Color.blue), Tile("yellow", Color.yellow) };

		MobileDebug mobileDebug = Obj("MobileDebug", 0, 0).AddComponent<MobileDebug>();
		mobileDebug.ground = Obj("Ground", 0, 0);
		mobileDebug.ground.transform.position = new Vector3(0, 0, 5);
		mobileDebug.ground.AddComponent<MeshRenderer>();
		mobileDebug.ground.AddComponent<MirrorReflection>();
		mobileDebug.lights = Obj("Lights", 0, 0);
		mobileDebug.shaders = new[] { Shader.Find("Diffuse"), Shader.Find("Unlit/Texture") };
	}

	public static ScoreHint ScoreHint ()
	{
		GameObject g = Obj("ScoreHint", 0, 0);
		g.AddComponent<TextMesh>();
		ScoreHint hint = g.AddComponent<ScoreHint>();
		hint.sizeCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1.5f));
		hint.flySpeedCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		hint.color1 = Color.white;
		hint.color2 = Color.yellow;
		return hint;
	}

	static Enemy Tile (string name, Color color)
	{
		GameObject g = Obj(name, 0, 0);
		g.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
		g.AddComponent<MeshRenderer>();
		Obj("Linker", 0, 0, g.transform).AddComponent<SpriteRenderer>().gameObject.AddComponent<Linker>();
		GameObject glow = Obj("Glow", 0, 0, g.transform);
		glow.AddComponent<Animator>();
		glow.AddComponent<Glow>();
		Enemy enemy = g.AddComponent<Enemy>();
		enemy.glowSprite = glow.AddComponent<SpriteRenderer>();
		enemy.color = color;
		enemy.speed = 3;
		Sound sound = Obj("DestroySound", 0, 0).AddComponent<Sound>();
		AudioClip clip = new AudioClip { length = 0.3f };
		clip.name = "Destroy";
		sound.gameObject.AddComponent<AudioSource>().clip = clip;
		enemy.destroySound = Prefab(sound);
		return Prefab(enemy);
	}

	static void GameOver_Stage01 ()
	{
		MainCamera();
		EnableNewRecordIcon_Stage01 icon = Obj("NewRecord", 0, 2.5f).AddComponent<EnableNewRecordIcon_Stage01>();
		icon.newRecordIcon = Hidden(Obj("NewRecordIcon", 0, 0, icon.transform));
		icon.newRecordText = Hidden(Text("NewRecordText", 0, 0, icon.transform, "New record!").gameObject);
		GameOverScoreText score = Obj("Score", 0, 1.5f).AddComponent<GameOverScoreText>();
		score.text = Text("ScoreText", 0, 0, score.transform);
		score.textShadow = Text("ScoreShadow", 0, 0, score.transform);
		GameOverRecordText record = Obj("Record", 0, 0.5f).AddComponent<GameOverRecordText>();
		record.text = Text("RecordText", 0, 0, record.transform);
		record.textShadow = Text("RecordShadow", 0, 0, record.transform);
		record.newRecordColor = Color.yellow;
		ButtonShareWithScreenShot share = Obj("Share", 0, -1).AddComponent<ButtonShareWithScreenShot>();
		share.sina = Tappable("Sina", -2.25f, 0, share.transform);
		share.twitter = Tappable("Twitter", -0.75f, 0, share.transform);
		share.facebook = Tappable("Facebook", 0.75f, 0, share.transform);
		share.more = Tappable("More", 2.25f, 0, share.transform);
		share.messageText = Text("Message", 0, -0.75f, share.transform);
		Obj("Ads", 0, 0).AddComponent<AdmobDisplay>();
		Button<ButtonOpenLeaderBoard>("LeaderBoard", 0, -2.5f);
		LoadButton("Back", -1.5f, -3.75f, "StageSelect");
		LoadButton("Retry", 1.5f, -3.75f, "Stage01");
	}

	static void Stage02 ()
	{
		MainCamera();
		Transform ui = Obj("UI", 100, 0).transform;
		Camera uiCamera = Obj("UICamera", 0, 0, ui).AddComponent<Camera>();
		uiCamera.transform.localPosition = new Vector3(0, 0, -10);
		GameObject hintButton = Tappable("HintButton", 2, -4, ui);
		ButtonGetHint_Stage02 getHint = hintButton.AddComponent<ButtonGetHint_Stage02>();
		getHint.spriteToTweenColor = hintButton.GetComponent<SpriteRenderer>();
		getHint.hintCount = Text("HintCount", 0, 0, hintButton.transform);
		getHint.enabler = Obj("HintEnabler", 0, 0, hintButton.transform);
		NumberDisplay_Stage02 numbers = Obj("Numbers", 0, 4, ui).AddComponent<NumberDisplay_Stage02>();
		Text("Number1", -1.5f, 0, numbers.transform);
		Text("Equal", -0.75f, 0, numbers.transform);
		Text("Number2", 0, 0, numbers.transform);
		Text("PlayerInput", 0, -0.75f, numbers.transform);
		numbers.equalColor = Color.green;
		numbers.notEqualColor = Color.red;
		TimerDisplay_Stage02 timer = Obj("Timer", -2, -4, ui).AddComponent<TimerDisplay_Stage02>();
		timer.timer = Text("TimerText", 0, 0, timer.transform);

		GameObject gameManager = Obj("GameManager", 0, 0);
		gameManager.AddComponent<Player_Stage02>().hintLinePrefab = Prefab(Obj("HintLine", 0, 0).AddComponent<LineRenderer>());
		gameManager.AddComponent<DrawLineWithHittedEnemy_Stage02>();
		gameManager.AddComponent<LineRenderer>();
		gameManager.AddComponent<LoadLevelOnClear_Stage02>().levelName = "GameOver_Stage02";

		EnemyEmitter_Stage02 emitter = Obj("EnemyEmitter", 0, 0).AddComponent<EnemyEmitter_Stage02>();
		emitter.radius = 6;
		emitter.maxEnemies = 30;
		GameObject tile = Obj("Tile", 0, 0);
		tile.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 1);
		Text("Number", 0, 0, tile.transform);
		Enemy_Stage02 enemy = tile.AddComponent<Enemy_Stage02>();
		enemy.speed = 3;
		emitter.enemyPrefabs = new[] { Prefab(enemy) };

		GameObject background = Obj("Background", 0, 0);
		background.transform.position = new Vector3(0, 0, 5);
		background.AddComponent<BoxCollider>().size = new Vector3(40, 40, 1);
		background.AddComponent<CameraMover_Stage02>().uiCamera = uiCamera;
	}

	static void GameOver_Stage02 ()
	{
		MainCamera();
		EnableNewRecordIcon_Stage02 icon = Obj("NewRecord", 0, 2.5f).AddComponent<EnableNewRecordIcon_Stage02>();
		icon.newRecordIcon = Hidden(Obj("NewRecordIcon", 0, 0, icon.transform));
		icon.newRecordText = Hidden(Text("NewRecordText", 0, 0, icon.transform, "New record!").gameObject);
		GameOverTimerText_Stage02 time = Obj("Time", 0, 1.5f).AddComponent<GameOverTimerText_Stage02>();
		time.timerText = Text("TimeText", 0, 0, time.transform);
		time.timerTextShadow = Text("TimeShadow", 0, 0, time.transform);
		GameOverRecordTimerText_Stage02 record = Obj("Record", 0, 0.5f).AddComponent<GameOverRecordTimerText_Stage02>();
		record.text = Text("RecordText", 0, 0, record.transform);
		record.textShadow = Text("RecordShadow", 0, 0, record.transform);
		record.newRecordColor = Color.yellow;
		Button<ButtonOpenLeaderBoard_Stage02>("LeaderBoard", 0, -1);
		LoadButton("Back", -1.5f, -3.75f, "StageSelect");
		LoadButton("Retry", 1.5f, -3.75f, "Stage02");
	}
}
