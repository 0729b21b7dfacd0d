/*
 * Plays Stage01 and its game-over scene end to end, using the test host's simulated time, taps,
 * drags, PlayerPrefs and log. Link finds a chain of spawned tiles and drags across it, Hints
 * collects the live score hints, and Gui taps the host's GUI buttons. The tests check chain
 * scoring, score hints, sounds, the countdown bar, exit taps, level changes on time-over, debug
 * toggles, record handling and sharing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class Stage01Tests : GameTest
{
	/// <summary>
	/// Waits 3s so the tiles settle, then grows a chain greedily from each tile in turn. Each step
	/// adds the first unused tile within 0.75 of the last tile added, stopping at n tiles or when
	/// none qualifies. The first chain that reaches n tiles is dragged and returned; if none does,
	/// the method returns null.
	/// </summary>
	static Enemy[] Link(int n, bool other = false)
	{
		Play.Wait(3);
		List<Enemy> all = Find<EnemyEmitter>("EnemyEmitter").enemyInstances;
		foreach (Enemy a in all)
		{
			List<Enemy> c = new List<Enemy> { a };
			for (Enemy e = a; e && c.Count < n;)
			{
				// With other false, a candidate must share the first tile's colour. With other
				// true, it must differ from the first tile, though later tiles may match each
				// other.
				e = all.FirstOrDefault(b => !c.Contains(b) && (b.color == a.color) != other && Vector3.Distance(b.tsm.position, c.Last().tsm.position) < .75f);
				if (e) c.Add(e);
			}
			if (c.Count == n)
			{
				Drag(c.Select(e => e.gameObject).ToArray());
				return c.ToArray();
			}
		}
		return null;
	}

	static ScoreHint[] Hints()
	{
		return Host.Objects.Where(g => g.activeSelf).Select(g => g.GetComponent<ScoreHint>()).Where(h => h).ToArray();
	}

	static void Gui(int i)
	{
		// Host.buttons holds GUI rects measured from the top of the screen, so y is flipped
		// against Screen.height to tap each button's centre.
		Rect r = Host.buttons[i].Key;
		Play.Tap(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
	}

	[Fact]
	public void Linking()
	{
		Load("Stage01");
		Player p = Find<Player>("GameManager");
		Enemy[] c = Link(3);
		Assert.All(c, e => Assert.True(e.glowSprite.enabled));
		for (int i = 1; i < 3; i++)
		{
			Assert.True(c[i].linker.GetComponent<SpriteRenderer>().enabled);
			// Each linker from the second tile on faces back toward the tile before it.
			Assert.True((c[i - 1].tsm.position - c[i].tsm.position).normalized == c[i].linker.transform.forward);
		}
		List<float> score = new List<float>();
		float[] far = new float[3];
		// Samples the score over nine steps. The distinct values 0, 1, 3 and 6 mean the three
		// tiles scored 1, 2 and 3 in turn, matching the hints. far keeps each tile's largest
		// distance from the origin, which is expected to reach 6.
		for (int s = 0; s < 9; s++)
		{
			Play.Wait(Play.StepLength);
			score.Add(p.score);
			for (int i = 0; i < 3; i++) far[i] = Math.Max(far[i], c[i].tsm.position.magnitude);
		}
		Assert.Equal(new float[] { 0, 1, 3, 6 }, score.Distinct());
		Assert.Equal(new[] { "+1", "+2", "+3" }, Hints().Select(h => h.GetComponent<TextMesh>().text));
		Assert.Equal(3, Host.Objects.Count(g => g.activeSelf && g.GetComponent<Sound>() && g.GetComponent<AudioSource>().isPlaying));
		Assert.All(far, d => Assert.Equal(6, d, .001));
		Assert.DoesNotContain(c, e => e.glowSprite.enabled);
	}

	[Fact]
	public void EnemyEmitterEnemy()
	{
		// The scene is loaded directly and stepped once. At that point 50 enemies sit at a radius
		// of about 6; after 3s they are all within 4, and each has a neighbour within 0.75, the
		// distance Link relies on.
		Application.LoadLevel("Stage01");
		Play.Wait(Play.StepLength);
		GameObject[] all = GameObject.FindGameObjectsWithTag("Enemy");
		Assert.Equal(50, all.Length);
		Assert.All(all, g => Assert.InRange(g.transform.position.magnitude, 5.8f, 6.01f));
		Play.Wait(3);
		Assert.All(all, g => Assert.InRange(g.transform.position.magnitude, 0, 4));
		Assert.All(all, g => Assert.Contains(all, h => h != g && Vector3.Distance(g.transform.position, h.transform.position) < .75f));
	}

	[Fact]
	public void ScoreDisplay()
	{
		Load("Stage01");
		Link(2);
		Play.Wait(.3f);
		// Linking two tiles scores 1 + 2 = 3, and both the text and its shadow show that value.
		Assert.Equal("3", Find<TextMesh>("ScoreText").text);
		Assert.Equal("3", Find<TextMesh>("ScoreShadow").text);
	}

	[Fact]
	public void Countdown()
	{
		Load("Stage01");
		Player p = Find<Player>("GameManager");
		// Automatic level loading is turned off so the test can observe the timer bar without the
		// scene changing.
		Find<LoadLevelOnTimeOver>("GameManager").enabled = false;
		TimerBar bar = Find<TimerBar>("TimerBar");
		Play.Wait(10);
		// After 10s of a 60s timer the display reads 50. The fraction t drives the fill cutoff and
		// green channel, and 1 - t drives the text's red.
		float t = p.timer / 60;
		Assert.Equal("Time: 50", Find<GUIText>("Timer").text);
		Assert.Equal("50", bar.timerTextMesh.text);
		Assert.Equal("50", bar.timerShadowTextMesh.text);
		Assert.Equal(t, bar.timerBarFillMesh.material.GetFloat("_Cutoff"), .001);
		Assert.Equal(t, bar.timerBarFillMesh.material.GetColor("_Color").g, .001);
		Assert.Equal(1 - t, bar.timerTextMesh.color.r, .001);
		// A first tap on the bar arms the exit: the icon shows and the countdown text clears.
		Tap(bar.gameObject);
		Assert.True(bar.exitIcon.activeSelf);
		Assert.Equal("", bar.timerTextMesh.text);
		p.timer = .05f;
		Play.Wait(.1f);
		Assert.False(bar.gameObject.activeSelf);
		// After a reload, the private static OnGameOver delegate must have exactly one subscriber,
		// so handlers do not pile up across loads.
		Load("Stage01");
		Assert.Single(((Delegate)typeof(EventManager).GetField("OnGameOver", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).GetInvocationList());
	}

	[Fact]
	public void LoadLevelOnTimeOver()
	{
		Load("Stage01");
		Link(2);
		Play.Wait(.3f);
		// A score of 3 is stored as FinalScore, and GameOver_Stage01 is queued through
		// LoadingScene.
		Find<Player>("GameManager").timer = .05f;
		Play.Wait(.1f);
		Assert.Equal("LoadingScene", Host.level);
		Assert.Equal(3, PlayerPrefs.GetFloat("FinalScore"));
		Assert.Equal("GameOver_Stage01", PlayerPrefs.GetString("NextLevel"));
	}

	[Fact]
	public void ScoreHint()
	{
		Load("Stage01");
		// end is the world point at 97% of the screen's width and height, where hints are expected
		// to finish.
		Vector3 end = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width * .97f, Screen.height * .97f, 0));
		Link(2);
		Play.Wait(1.1f);
		ScoreHint[] h = Hints();
		// t is derived from the first hint's fade in alpha. The second hint lags by 0.05 and uses
		// power 0.4 instead of 0.2.
		float t = 1 - h[0].GetComponent<TextMesh>().color.a;
		Assert.InRange(t, .5, .55);
		Assert.Equal(Mathf.Pow(1 + t / 2, .2f), h[0].transform.localScale.x, .001);
		Assert.Equal(Mathf.Pow(1 + (t - .05f) / 2, .4f), h[1].transform.localScale.x, .001);
		Play.Wait(1.2f);
		// After another 1.2s the first hint has reached end, and both hints are back in the pool.
		Assert.True(h[0].transform.position == end);
		Assert.Empty(Hints());
		Assert.Equal(2, ObjectPoolExtensions.Count(Find<Line_Stage01>("GameManager").scoreHintPrefab));
	}

	[Fact]
	public void Sound()
	{
		Load("Stage01");
		Sound prefab = Link(2)[0].destroySound;
		Play.Wait(.35f);
		// At 0.35s both destroy sounds are active and none is pooled; 0.1s later one has been
		// returned.
		Assert.Equal(2, Host.Objects.Count(g => g.activeSelf && g.GetComponent<Sound>()));
		Assert.Equal(0, ObjectPoolExtensions.Count(prefab));
		Play.Wait(.1f);
		Assert.Equal(1, ObjectPoolExtensions.Count(prefab));
	}

	[Fact]
	public void Glow()
	{
		Load("Stage01");
		// Counts "GoStart" triggers in the log: one per enemy on load, plus one more when a glow
		// object is reactivated.
		Func<int> n = () => Log.Split("Animator Glow: trigger GoStart").Length - 1;
		Assert.Equal(50, n());
		GameObject g = Find<EnemyEmitter>("EnemyEmitter").enemyInstances[0].glowSprite.gameObject;
		g.SetActive(false);
		g.SetActive(true);
		Assert.Equal(51, n());
	}

	[Fact]
	public void MobileDebug()
	{
		Load("Stage01");
		MobileDebug d = Find<MobileDebug>("MobileDebug");
		MirrorReflection m = d.ground.GetComponent<MirrorReflection>();
		// Button 0 toggles mirror reflection and the ground shader. Button 1 cycles the texture
		// size 64→128→256→512→32. Button 2 toggles the lights, and button 3 alternates the enemy
		// shader.
		Gui(0);
		Assert.False(m.enabled);
		Assert.Equal("Specular", d.ground.renderer.sharedMaterial.shader.name);
		Gui(0);
		Assert.True(m.enabled);
		Assert.Equal("FX/Mirror Reflection", d.ground.renderer.sharedMaterial.shader.name);
		foreach (int s in new[] { 64, 128, 256, 512, 32 })
		{
			Gui(1);
			Assert.Equal(s, m.m_TextureSize);
		}
		Gui(2);
		Assert.False(d.lights.activeSelf);
		Gui(2);
		Assert.True(d.lights.activeSelf);
		foreach (string s in new[] { "Unlit/Texture", "Diffuse" })
		{
			Gui(3);
			Assert.All(GameObject.FindGameObjectsWithTag("Enemy"), t => Assert.Equal(s, t.renderer.sharedMaterial.shader.name));
		}
	}

	[Fact]
	public void GameOverScoreTextGameOverRecordTextEnableNewRecordIcon_Stage01()
	{
		// A final score of 12 beats the record of 8, so the record is updated, shown in yellow,
		// and both new-record objects are activated.
		PlayerPrefs.SetFloat("FinalScore", 12);
		PlayerPrefs.SetFloat("Record", 8);
		Load("GameOver_Stage01");
		EnableNewRecordIcon_Stage01 icon = Find<EnableNewRecordIcon_Stage01>("NewRecord");
		foreach (string s in new[] { "ScoreText", "ScoreShadow", "RecordText", "RecordShadow" }) Assert.Equal("12", Find<TextMesh>(s).text);
		Assert.Equal(Color.yellow, Find<TextMesh>("RecordText").color);
		Assert.Equal(12, PlayerPrefs.GetFloat("Record"));
		Assert.True(icon.newRecordIcon.activeSelf && icon.newRecordText.activeSelf);
	}

	[Fact]
	public void ButtonShareWithScreenShot()
	{
		// A screenshot file is written on load, and the share buttons appear after 1s. Tapping
		// Twitter logs a message containing the record, and "Sharing..." stays until about 3s
		// before it clears.
		PlayerPrefs.SetFloat("Record", 42);
		Load("GameOver_Stage01");
		ButtonShareWithScreenShot s = Find<ButtonShareWithScreenShot>("Share");
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Screenshot.png")));
		Assert.False(s.more.activeSelf);
		Play.Wait(1);
		Assert.True(s.sina.activeSelf && s.twitter.activeSelf && s.facebook.activeSelf && s.more.activeSelf);
		Tap(s.twitter);
		Assert.Contains("#My record:42,can you beat me?", Log);
		Play.Wait(2.9f);
		Assert.Equal("Sharing...", s.messageText.text);
		Play.Wait(.2f);
		Assert.Equal("", s.messageText.text);
	}

	[Fact]
	public void OtherColourDoesNotJoinAndChainOfOneIsDropped()
	{
		Load("Stage01");
		// The second tile has a different colour, so it does not join. A chain of one then loses
		// its glow and scores nothing.
		Enemy[] c = Link(2, true);
		Assert.DoesNotContain(c, e => e.glowSprite.enabled);
		Play.Wait(.3f);
		Assert.Equal(0, Find<Player>("GameManager").score);
	}

	[Fact]
	public void SecondTapOnTimeBarExitsTapElsewhereDisarms()
	{
		Load("Stage01");
		TimerBar bar = Find<TimerBar>("TimerBar");
		Tap(bar.gameObject);
		// A tap away from the bar disarms the exit. Two taps in a row on the bar go to StageSelect
		// through LoadingScene.
		Play.Tap(240, 100);
		Assert.False(bar.exitIcon.activeSelf);
		Tap(bar.gameObject);
		Assert.True(bar.exitIcon.activeSelf);
		Tap(bar.gameObject);
		Assert.Equal("LoadingScene", Host.level);
		Assert.Equal("StageSelect", PlayerPrefs.GetString("NextLevel"));
	}

	[Fact]
	public void TieKeepsRecordAndHidesIcon()
	{
		PlayerPrefs.SetFloat("FinalScore", 8);
		PlayerPrefs.SetFloat("Record", 8);
		Load("GameOver_Stage01");
		Assert.Equal("8", Find<TextMesh>("RecordText").text);
		Assert.Equal(Color.white, Find<TextMesh>("RecordText").color);
		EnableNewRecordIcon_Stage01 icon = Find<EnableNewRecordIcon_Stage01>("NewRecord");
		Assert.False(icon.newRecordIcon.activeSelf || icon.newRecordText.activeSelf);
	}

	[Fact]
	public void GameOverRaisedOnceThenPointerIgnored()
	{
		Load("Stage01");
		Find<LoadLevelOnTimeOver>("GameManager").enabled = false;
		// A one-second timer runs out during Link's 3s wait, with auto-load disabled. The event
		// fires once, and the later drag lights no tiles.
		Find<Player>("GameManager").timer = 1;
		int raised = 0;
		EventManager.GameEvent count = () => raised++;
		EventManager.OnGameOver += count;
		Assert.DoesNotContain(Link(2), e => e.glowSprite.enabled);
		EventManager.OnGameOver -= count;
		Assert.Equal(1, raised);
	}
}
