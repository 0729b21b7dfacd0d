/*
 * Exercises four game components on their own against the test host: Line, LineOnHitObjs,
 * LineEditor and Linker. Each test either loads Stage01 or registers a small "Parts" scene through
 * Host.Register, builds objects with Levels.Obj, advances simulated time with Play.Wait, and then
 * checks renderer positions, pool counts, score and sprite state. Private state is read through
 * reflection where the component offers no accessor.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Vectrosity;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void Line()
	{
		// Stage01 supplies the tile prefab, the score hint prefab and the Player whose score is
		// checked.
		Load("Stage01");
		Enemy tile = Find<EnemyEmitter>("EnemyEmitter").enemyPrefabs[0];
		tile.CreatePool();
		// The tile pool is created first, then two tiles are spawned two units apart on x.
		Enemy a = tile.Spawn(new Vector3(-1, 0, 0)), b = tile.Spawn(new Vector3(1, 0, 0));
		GameObject g = Levels.Obj("Line", 0, 0);
		g.SetActive(false);
		Line prefab = g.AddComponent<Line>();
		prefab.scoreHintPrefab = Find<Line_Stage01>("GameManager").scoreHintPrefab;
		prefab.CreatePool();
		Line line = prefab.Spawn();
		line.AddHitedEnemy(a);
		line.AddHitedEnemy(b);
		Play.Wait(0.2f);
		Assert.True(a.glowSprite.enabled && b.glowSprite.enabled);
		// The private VectorLine field "line" is read by reflection to check that its first two
		// points sit on the hit tiles, in the order they were added.
		Vector3[] points = ((VectorLine)typeof(Line).GetField("line", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(line)).points3;
		Assert.True(points[0] == a.tsm.position && points[1] == b.tsm.position);
		// After the cleanup coroutine has run for 0.2s, both tiles are back in their pool and
		// score is 3. A "+2" hint is showing, and the line has returned to its own pool.
		line.StartCoroutine(line.CleanUpAnimation(true, true));
		Play.Wait(0.2f);
		Assert.Equal(2, ObjectPoolExtensions.Count(tile));
		Assert.Equal(3, Find<Player>("GameManager").score);
		Assert.Contains(Host.Objects, o => o.activeSelf && o.GetComponent<ScoreHint>() && o.GetComponent<TextMesh>().text == "+2");
		Assert.Equal(1, ObjectPoolExtensions.Count(prefab));
	}

	[Fact]
	public void LineOnHitObjs()
	{
		Load("Stage01");
		// A fresh Material is registered under "Materials/Line" so the test can read the texture
		// scale the component writes to it.
		Material m = new Material();
		Host.AddResource("Materials/Line", m);
		LineOnHitObjs line = Levels.Obj("Line", 0, 0).AddComponent<LineOnHitObjs>();
		GameObject[] hit = { Levels.Obj("A", 0, 0), Levels.Obj("B", 2, 0), Levels.Obj("C", 2, 2) };
		line.hitObjs.AddRange(hit);
		Play.Wait(0.1f);
		// For hits at (0,0), (2,0) and (2,2), a midpoint is expected between each consecutive
		// pair, giving five positions. The x texture scale is expected to be 2.
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 1, 0), new Vector3(2, 2, 0) }, line.GetComponent<LineRenderer>().positions);
		Assert.Equal(2, m.mainTextureScale.x);
		line.StartCoroutine(line.CleanUpAnimation());
		Play.Wait(0.4f);
		// After 0.4s of cleanup, every hit object sits at ±20 on both axes, and the line object
		// has been destroyed, since Unity's bool conversion yields false.
		Assert.All(hit, o => Assert.True(System.Math.Abs(o.transform.position.x) == 20 && System.Math.Abs(o.transform.position.y) == 20));
		Assert.Equal(3, Find<Player>("GameManager").score);
		Assert.False(line);
	}

	[Fact]
	public void LineEditor()
	{
		LineEditor editor = null;
		// The builder runs during Load("Parts"), so the editor exists with pointCount 3 when the
		// scene starts.
		Host.Register("Parts", () =>
		{
			GameObject g = Levels.Obj("Editor", 1, 0);
			g.AddComponent<LineRenderer>();
			editor = g.AddComponent<LineEditor>();
			editor.pointCount = 3;
		});
		Load("Parts");
		LineRenderer l = editor.GetComponent<LineRenderer>();
		// Three points rising from (1,0) in steps of 1 give 2*3-1 = 5 positions, with midpoints
		// interleaved.
		Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(1, 0.5f, 0), new Vector3(1, 1, 0), new Vector3(1, 1.5f, 0), new Vector3(1, 2, 0) }, l.positions);
		Assert.Equal(2, l.sharedMaterial.GetTextureScale("_MainTex").x);
		// Moving the last point to (3,2) also moves the midpoint before it, to ((1,1)+(3,2))/2 =
		// (2,1.5).
		editor.points[2].transform.position = new Vector3(3, 2, 0);
		Play.Wait(0.1f);
		Assert.Equal(new Vector3(2, 1.5f, 0), l.positions[3]);
		Assert.Equal(new Vector3(3, 2, 0), l.positions[4]);
		// A request for 60 points is expected to leave 50 child points, and so 2*50-1 = 99
		// positions.
		editor.pointCount = 60;
		Play.Wait(0.1f);
		Assert.Equal(50, editor.points.Count(p => p.transform.parent == editor.transform));
		Assert.Equal(99, l.positions.Length);
	}

	[Fact]
	public void Linker()
	{
		Linker linker = null;
		Host.Register("Parts", () =>
		{
			linker = Levels.Obj("Linker", 0, 0).AddComponent<Linker>();
			linker.gameObject.AddComponent<SpriteRenderer>();
		});
		Load("Parts");
		SpriteRenderer s = linker.GetComponent<SpriteRenderer>();
		Assert.False(s.enabled);
		linker.target = Levels.Obj("Target", 0, 2).transform;
		linker.enableSprite = true;
		Play.Wait(0.1f);
		Assert.True(s.enabled);
		// A target at (0,2) seen from the origin gives a forward of (0,1,0).
		Assert.Equal(new Vector3(0, 1, 0), linker.transform.forward);
		// Deactivating the object is expected to clear both enableSprite and target.
		linker.gameObject.SetActive(false);
		Assert.False(linker.enableSprite);
		Assert.Null(linker.target);
	}
}
