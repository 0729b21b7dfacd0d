/*
 * Plays Stage02 and its game-over scene, where a chain of neighbouring numbered tiles must sum to
 * a target. Started can seed the hint prefs and waits 4.2s for a target to be chosen. Target
 * checks the invariants of that chain, and Point moves the host pointer onto a component, held or
 * released. The tests cover spawning, target choice, sum input and feedback, hints, re-targeting,
 * the timer, the camera, stage clear and record times.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Stage02Tests : GameTest
{
	static Player_Stage02 Started(int hints = -1)
	{
		// A negative hints value leaves PlayerPrefs untouched.
		if (hints >= 0)
		{
			PlayerPrefs.SetInt("HintLineCount_Stage02", hints);
			PlayerPrefs.SetInt("BeginnerMarker", 1);
		}
		Load("Stage02");
		// 4.2s is past the point where a target exists; TargetSum shows the list still empty at
		// 2.9s.
		Play.Wait(4.2f);
		return Find<Player_Stage02>("GameManager");
	}

	static void Target(Player_Stage02 p)
	{
		var c = p.enemiesToSum;
		Assert.True(c.Count > 1);
		Assert.Equal(c.Sum(e => e.number), p.number1);
		// Each tile must be a neighbour of the one before it, so the chain can be walked in order.
		for (int i = 1; i < c.Count; i++) Assert.Contains(c[i], c[i - 1].nearestBrothers);
		Assert.All(c, e => Assert.True(e.go.activeSelf));
	}

	static void Point(Component c, bool held = true)
	{
		Vector3 s = Play.ScreenOf(c.gameObject);
		// Passing held as false releases the pointer at that spot.
		Host.SetPointer(s.x, s.y, held);
		Play.Wait(0.1f);
	}

	static string Text(string name) { return Find<TextMesh>(name).text; }

	[Fact]
	public void EnemyEmitterStage02()
	{
		Application.LoadLevel("Stage02");
		Play.Wait(Play.StepLength);
		var ts = Find<EnemyEmitter_Stage02>("EnemyEmitter").enemyInstances;
		Assert.Equal(30, ts.Count);
		Assert.All(ts, t => Assert.InRange(t.tsm.position.magnitude, 5.89f, 6.01f));
		Play.Wait(3);
		Assert.All(ts, t =>
		{
			Assert.InRange(t.number, 1, 9);
			Assert.Equal("" + t.number, t.GetComponentInChildren<TextMesh>().text);
			Assert.Equal("Enemy", t.tag);
			Assert.InRange(t.tsm.position.magnitude, 0, 4);
			// nearestBrothers must list exactly the other tiles within 0.69, in emitter order.
			Assert.Equal(ts.Where(e => e != t && Vector3.Distance(e.tsm.position, t.tsm.position) <= 0.69f), t.nearestBrothers);
		});
	}

	[Fact]
	public void TargetSum()
	{
		Load("Stage02");
		Player_Stage02 p = Find<Player_Stage02>("GameManager");
		Play.Wait(2.9f);
		Assert.Empty(p.enemiesToSum);
		Play.Wait(1.3f);
		Target(p);
		Assert.InRange(p.enemiesToSum.Count, 3, 5);
	}

	[Fact]
	public void LinkingNumbers()
	{
		Player_Stage02 p = Started();
		var c = p.enemiesToSum.ToArray();
		// Holding the pointer across the target tiles builds input such as "3+4+2", makes number2
		// equal number1, and turns it green.
		foreach (var e in c) Point(e);
		Assert.Equal(string.Join("+", c.Select(e => e.number)), Text("PlayerInput"));
		Assert.Equal("" + p.number1, Text("Number2"));
		Assert.Equal(p.number1, p.number2);
		Assert.Equal("=", Text("Equal"));
		Assert.Equal(Color.green, Find<TextMesh>("Number2").color);
		// Releasing the pointer deactivates the chain, and within 1.2s a new target is valid.
		Point(c.Last(), false);
		Assert.All(c, e => Assert.False(e.go.activeSelf));
		Play.Wait(1.2f);
		Target(p);
	}

	[Fact]
	public void NonNeighbourDoesNotJoinAndUnequalSumRemovesNothing()
	{
		Player_Stage02 p = Started();
		Enemy_Stage02 a = p.enemiesToSum[0];
		Point(a);
		// A tile that is not a neighbour is ignored. The sum shows "≠" in red, and the release
		// removes nothing, so 30 enemies remain.
		Point(Find<EnemyEmitter_Stage02>("EnemyEmitter").enemyInstances.First(e => e != a && !a.nearestBrothers.Contains(e)));
		Assert.Equal("" + a.number, Text("PlayerInput"));
		Assert.Equal("≠", Text("Equal"));
		Assert.Equal(Color.red, Find<TextMesh>("Number2").color);
		Point(a, false);
		Assert.Equal(30, GameObject.FindGameObjectsWithTag("Enemy").Length);
	}

	[Fact]
	public void Hints()
	{
		PlayerPrefs.SetInt("HintLineCount_Stage02", 5);
		Load("Stage02");
		// The first load leaves the hint count at 0 and the record time at 1e12. Started(2) then
		// seeds two hints, and one tap uses one of them.
		Assert.Equal(0, PlayerPrefs.GetInt("HintLineCount_Stage02"));
		Assert.Equal(1e12f, PlayerPrefs.GetFloat("RecordTime_Stage02"));
		Player_Stage02 p = Started(2);
		Assert.Equal("2", Text("HintCount"));
		Tap("HintButton");
		Assert.Equal("1", Text("HintCount"));
		Assert.Equal(1, PlayerPrefs.GetInt("HintLineCount_Stage02"));
		LineRenderer l = Find<LineRenderer>("HintLine(Clone)");
		Assert.True(l.enabled);
		// The hint line passes through the target tiles in chain order.
		Assert.Equal(p.enemiesToSum.Select(e => e.tsm.position), l.positions);
	}

	[Fact]
	public void NoHintLeftDrawsNoLine()
	{
		Started();
		Tap("HintButton");
		// With no hints left, the tap draws no line and the count stays at 0.
		Assert.False(Find<LineRenderer>("HintLine(Clone)").enabled);
		Assert.Equal("0", Text("HintCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("HintLineCount_Stage02"));
	}

	[Fact]
	public void TargetChosenAgainWhenATileIsRemoved()
	{
		Player_Stage02 p = Started();
		Enemy_Stage02 a = p.enemiesToSum[1];
		// Deactivating a target tile leads, within 1.4s, to a new valid target that excludes it.
		a.go.SetActive(false);
		Play.Wait(1.4f);
		Assert.DoesNotContain(a, p.enemiesToSum);
		Target(p);
	}

	[Fact]
	public void TimerDisplayStage02()
	{
		Load("Stage02");
		Play.Wait(65);
		// Time is shown as mm:ss, so 65s reads 01:05.
		Assert.Equal("01:05", Text("TimerText"));
		Play.Wait(54.6f);
		Assert.Equal("02:00", Text("TimerText"));
	}

	[Fact]
	public void CameraMoverStage02()
	{
		Load("Stage02");
		Play.Wait(3);
		// A 100-pixel drag to the right pans the camera part way; after 2s it rests at x = -1.
		Play.Drag(40, 40, 140, 40);
		Transform cam = Camera.main.transform;
		Assert.InRange(cam.position.x, -0.9f, -0.5f);
		Play.Wait(2);
		Assert.True(cam.position == new Vector3(-1, 0, -10));
	}

	[Fact]
	public void LoadLevelOnClearStage02()
	{
		Load("Stage02");
		// Clearing every tile ends the stage; after 5s the final time is about 5 and
		// GameOver_Stage02 is queued.
		foreach (var e in Find<EnemyEmitter_Stage02>("EnemyEmitter").enemyInstances) e.go.SetActive(false);
		Play.Wait(5);
		Assert.Equal("LoadingScene", Host.level);
		Assert.Equal("GameOver_Stage02", PlayerPrefs.GetString("NextLevel"));
		Assert.InRange(PlayerPrefs.GetFloat("FinalTime_Stage02"), 4.9f, 5.1f);
	}

	static EnableNewRecordIcon_Stage02 Over(float time, float record)
	{
		PlayerPrefs.SetFloat("FinalTime_Stage02", time);
		PlayerPrefs.SetFloat("RecordTime_Stage02", record);
		Load("GameOver_Stage02");
		return Find<EnableNewRecordIcon_Stage02>("NewRecord");
	}

	[Fact]
	public void GameOverTimerTextStage02()
	{
		// A lower time is better: 65 beats 100 and becomes the yellow record. Then 130 against 65
		// keeps 01:05 and hides the icon.
		EnableNewRecordIcon_Stage02 i = Over(65, 100);
		Assert.Equal("01:05", Text("TimeText"));
		Assert.Equal("01:05", Text("RecordText"));
		Assert.Equal(Color.yellow, Find<TextMesh>("RecordText").color);
		Assert.True(i.newRecordIcon.activeSelf && i.newRecordText.activeSelf);
		Assert.Equal(65, PlayerPrefs.GetFloat("RecordTime_Stage02"));
		i = Over(130, 65);
		Assert.Equal("02:10", Text("TimeText"));
		Assert.Equal("01:05", Text("RecordText"));
		Assert.False(i.newRecordIcon.activeSelf || i.newRecordText.activeSelf);
	}

	[Fact]
	public void TieKeepsRecordTimeAndHidesIcon()
	{
		// An equal time is not a new record, so the text stays white and the icon stays hidden.
		EnableNewRecordIcon_Stage02 i = Over(65, 65);
		Assert.Equal(Color.white, Find<TextMesh>("RecordText").color);
		Assert.False(i.newRecordIcon.activeSelf || i.newRecordText.activeSelf);
	}
}
