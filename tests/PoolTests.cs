/*
 * Checks the Spawn/Recycle pool extension using the Stage01 score hint prefab. A recycled instance
 * is counted and then handed back by the next Spawn. Recycling a component that has no pool
 * destroys its object. An instance that is destroyed while pooled is skipped, and Spawn returns a
 * live, active object instead.
 */
using UnityEngine;
using Xunit;

public class PoolTests : GameTest
{
	[Fact]
	public void ObjectPool()
	{
		Load("Stage01");
		ScoreHint prefab = Find<Line_Stage01>("GameManager").scoreHintPrefab;
		ScoreHint first = prefab.Spawn(Vector3.zero);
		first.Recycle();
		Assert.Equal(1, ObjectPoolExtensions.Count(prefab));
		Assert.Same(first, prefab.Spawn());
		Assert.Equal(0, ObjectPoolExtensions.Count(prefab));
		GameObject loose = new GameObject("Loose");
		loose.AddComponent<TextMesh>().Recycle();
		Assert.False(loose);
	}

	[Fact]
	public void DestroyedPooledInstanceIsNeverHandedOut()
	{
		Load("Stage01");
		ScoreHint prefab = Find<Line_Stage01>("GameManager").scoreHintPrefab;
		ScoreHint first = prefab.Spawn();
		first.Recycle();
		Object.Destroy(first.gameObject);
		ScoreHint next = prefab.Spawn();
		Assert.NotSame(first, next);
		Assert.True(next && next.gameObject.activeSelf);
	}
}
