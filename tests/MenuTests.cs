/*
 * Tests of the stage-select menu and the loading scene, run through the headless engine. Each test
 * loads a level with Application.LoadLevel, acts through simulated taps, drags or held presses on
 * named objects, and advances game time with Play.Wait. It then checks Host's current level,
 * object state, PlayerPrefs or the captured log text. Object names, levels and expected log lines
 * must match the scenes registered by GameTest.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Unlike Tap, this leaves the pointer held or released over the object's screen point, waiting
	/// one step, so a test can inspect the object mid-press.
	/// </summary>
	static void Press(string name, bool held)
	{
		Vector3 p = Play.ScreenOf(Find(name));
		Host.SetPointer(p.x, p.y, held);
		Play.Wait(Play.StepLength);
	}

	/// <summary>
	/// The current page of the help panel; the tests expect values 1 to 3.
	/// </summary>
	static int Page { get { return Find<HintPage>("HelpPanel").curPage; } }

	[Fact]
	public void ButtonLoadLevel()
	{
		Load("StageSelect");
		Tap("Stage02");
		// A tap stores the target in PlayerPrefs and first moves to the loading scene, which
		// reaches the stored level within 0.2 s.
		Assert.Equal("Stage02", PlayerPrefs.GetString("NextLevel"));
		Assert.Equal("LoadingScene", Host.level);
		Play.Wait(0.2f);
		Assert.Equal("Stage02", Host.level);
	}

	[Fact]
	public void LoadingScene()
	{
		Load("StageSelect");
		Tap("Stage01");
		// Two more steps let the loading scene start and write its progress text, which the shadow
		// text must copy exactly.
		Play.Wait(2 * Play.StepLength);
		string text = Find<GUIText>("LoadingText").text;
		Assert.Matches(@"^\(\d+/100\)Loading\.\.\.$", text);
		Assert.Equal(text, Find<GUIText>("LoadingShadow").text);
		Play.Wait(0.2f);
		Assert.Equal("Stage01", Host.level);
	}

	[Fact]
	public void ButtonQuit()
	{
		// Set before loading so that Quit's PlayerPrefs.Save writes it into PlayerPrefs.txt in
		// this test's temporary folder.
		PlayerPrefs.SetFloat("Record", 5);
		Load("StageSelect");
		Tap("Quit");
		Assert.True(Host.quit);
		Assert.Contains("Record", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void ButtonRateApp()
	{
		Load("StageSelect");
		Tap("RateApp");
		Assert.Contains("UniRate: rating prompt", Log);
	}

	void SignInThenShowBoard(string button, string key, string board, string reportAtStart)
	{
		PlayerPrefs.SetFloat(key, 42);
		Application.LoadLevel("StageSelect");
		Play.Wait(Play.StepLength);
		// The level is loaded by hand so this component can be disabled before the second step;
		// only then does the first tap have to sign in.
		Find<GameCenterStart_ios>("GameCenter").enabled = false;
		Play.Wait(Play.StepLength);
		Tap(button);
		Assert.True(Social.localUser.authenticated);
		// The first tap only signs in; the board is shown on the second tap.
		Assert.DoesNotContain("Leaderboard ", Log);
		Tap(button);
		// Matched by suffix after a dot, so the full board id logged can carry a prefix.
		Assert.Contains("." + board + ": 42", Log);
		PlayerPrefs.SetFloat(key, 80);
		// Reloading with a new score checks the report made at start.
		Load("StageSelect");
		Assert.Contains(reportAtStart, Log);
	}

	[Fact]
	public void ButtonOpenLeaderBoard()
	{
		SignInThenShowBoard("LeaderBoard", "Record", "FourColorMode", "Reported score successfully" + System.Environment.NewLine);
	}

	[Fact]
	public void ButtonOpenLeaderBoard_Stage02()
	{
		// Unlike the other board, the success message is expected to be followed directly by the
		// score, 80.
		SignInThenShowBoard("LeaderBoard_Stage02", "RecordTime_Stage02", "NumberMode", "Reported score successfully80");
	}

	[Fact]
	public void ButtonHideBanner()
	{
		Load("StageSelect");
		// Read by reflection because the flag is private; each tap toggles it.
		FieldInfo hidden = typeof(ButtonHideBanner).GetField("isbannerHide", BindingFlags.NonPublic | BindingFlags.Instance);
		ButtonHideBanner button = Find<ButtonHideBanner>("HideBanner");
		Tap("HideBanner");
		Assert.True((bool)hidden.GetValue(button));
		Tap("HideBanner");
		Assert.False((bool)hidden.GetValue(button));
	}

	[Fact]
	public void ButtonAnimatorSetTrigger()
	{
		Load("StageSelect");
		Tap("Help");
		Assert.Contains("Animator Help: trigger Help", Log);
	}

	[Fact]
	public void HintPage()
	{
		Load("StageSelect");
		// Screen coordinates: a leftward swipe from x 400 to 100 turns to the next page, and a
		// rightward swipe turns back.
		Play.Drag(400, 40, 100, 40);
		Assert.Equal(2, Page);
		Play.Drag(100, 40, 400, 40);
		Assert.Equal(1, Page);
		Tap("SetPage3");
		Assert.Equal(3, Page);
		Play.Wait(2);
		// The panel moves over time, so after 2 s only its closeness to the page-3 position is
		// checked.
		Assert.True(Vector3.Distance(new Vector3(-12, -6, 0), Find("HelpPanel").transform.position) < 0.01f);
	}

	[Fact]
	public void HintPageStaysWithinPages()
	{
		Load("StageSelect");
		// Swiping back on page 1 or forward on page 3 leaves the page unchanged.
		Play.Drag(100, 40, 400, 40);
		Assert.Equal(1, Page);
		Tap("SetPage3");
		Play.Drag(400, 40, 100, 40);
		Assert.Equal(3, Page);
	}

	[Fact]
	public void ButtonTweenColor()
	{
		Load("StageSelect");
		Find<UIEvents>("Main Camera").enabled = false;
		SpriteRenderer sprite = Find<SpriteRenderer>("RateApp");
		Press("RateApp", true);
		// UIEvents is disabled above so its own colouring cannot overwrite the tint; white * 1.5
		// is (1.5, 1.5, 1.5, 1.5), compared exactly.
		Assert.Equal(Color.white * 1.5f, sprite.color);
		Press("RateApp", false);
		Assert.Equal(Color.white, sprite.color);
		Find<ButtonTweenColor>("RateApp").canTween = false;
		Press("RateApp", true);
		Assert.Equal(Color.white, sprite.color);
	}

	[Fact]
	public void UIEvents()
	{
		Load("StageSelect");
		SpriteRenderer sprite = Find<SpriteRenderer>("SetPage2");
		Press("SetPage2", true);
		// Pressing colours the sprite green and releasing restores white.
		Assert.Equal(Color.green, sprite.color);
		Press("SetPage2", false);
		Assert.Equal(Color.white, sprite.color);
	}

	[Fact]
	public void StageSelectLanguage()
	{
		Load("StageSelect");
		StageSelectLanguage language = Find<StageSelectLanguage>("Language");
		Assert.True(language.en.activeSelf);
		Assert.False(language.ch.activeSelf);
		Application.systemLanguage = SystemLanguage.Chinese;
		Load("StageSelect");
		language = Find<StageSelectLanguage>("Language");
		Assert.True(language.ch.activeSelf);
		Assert.False(language.en.activeSelf);
		Application.systemLanguage = SystemLanguage.ChineseSimplified;
		Load("StageSelect");
		language = Find<StageSelectLanguage>("Language");
		// Simplified Chinese shows both texts, as asserted; each language change is followed by a
		// reload.
		Assert.True(language.ch.activeSelf && language.en.activeSelf);
	}

	[Fact]
	public void EnableObjWithPlatform()
	{
		Load("StageSelect");
		Assert.NotNull(Find("Android"));
		Assert.Null(Find("iOS"));
		Application.platform = RuntimePlatform.IPhonePlayer;
		Load("StageSelect");
		Assert.Null(Find("Android"));
		Assert.NotNull(Find("iOS"));
	}

	[Fact]
	public void MeshTextShadowFollow()
	{
		Load("StageSelect");
		Assert.Equal("Title", Find<TextMesh>("Title_enShadow").text);
		Find<TextMesh>("Title_en").text = "Go";
		Play.Wait(Play.StepLength);
		Assert.Equal("Go", Find<TextMesh>("Title_enShadow").text);
	}

	[Fact]
	public void SetTargetFrameRate()
	{
		// Reset first because Application is static and the GameTest constructor does not reset
		// the frame rate.
		Application.targetFrameRate = -1;
		Load("StageSelect");
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void AdmobRequest()
	{
		Load("StageSelect");
		Assert.Contains("AdMob: interstitial loaded (YOUR_ADMOB_UNIT_ID, YOUR_ADMOB_UNIT_ID)", Log);
		Load("GameOver_Stage01");
		// Two start steps plus 0.9 s is too early for the interstitial; by 1 s it must have been
		// shown.
		Play.Wait(0.9f);
		Assert.DoesNotContain("interstitial shown", Log);
		Play.Wait(0.1f);
		Assert.Contains("AdMob: interstitial shown", Log);
	}

	[Fact]
	public void UmengStart()
	{
		Load("StageSelect");
		Assert.Contains("Umeng: started with key YOUR_UMENG_APP_KEY, channel App Store", Log);
	}

	[Fact]
	public void GameCenterStart_ios()
	{
		Load("StageSelect");
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Authenticate successful", Log);
	}

	[Fact]
	public void EnemyArray()
	{
		Load("StageSelect");
		MeshRenderer[] first = Find("EnemyArray").GetComponentsInChildren<MeshRenderer>();
		Assert.Equal(new float[] { -2, 0, 2 }, first.Select(m => m.transform.position.x));
		Assert.All(first, m => Assert.Matches(@"^Enemy[123]\(Clone\)$", m.name));
		// The first three enemies, at x -2, 0 and 2, stay for 2.9 s; by 3 s they are replaced by
		// three new ones, and each old one converts to false.
		Play.Wait(2.9f);
		Assert.Equal(first, Find("EnemyArray").GetComponentsInChildren<MeshRenderer>());
		Play.Wait(0.1f);
		MeshRenderer[] next = Find("EnemyArray").GetComponentsInChildren<MeshRenderer>();
		Assert.Equal(3, next.Length);
		Assert.Empty(next.Intersect(first));
		Assert.All(first, m => Assert.False(m));
		Assert.All(next, m => Assert.Matches(@"^Enemy[123]\(Clone\)$", m.name));
	}

	[Fact]
	public void UnknownLevelNameLoadsNothing()
	{
		Load("StageSelect");
		Find<ButtonLoadLevel>("Stage01").levelName = "Nowhere";
		Tap("Stage01");
		Play.Wait(0.5f);
		// An unknown name leaves the loading scene at 0/100 and logs an error instead of switching
		// level.
		Assert.Equal("LoadingScene", Host.level);
		Assert.Equal("(0/100)Loading...", Find<GUIText>("LoadingText").text);
		Assert.Contains("Error: Level 'Nowhere' couldn't be loaded", Log);
	}
}
