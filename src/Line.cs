/*
 * Draws a Vectrosity line through the enemies the player has hit, in hit order, refreshing the
 * point positions each physics step. CleanUpAnimation then works through that list one enemy every
 * 0.08 seconds, optionally recycling each enemy and awarding a rising score. Finally it returns
 * this Line to ObjectPool.
 */
using Vectrosity;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Line : MonoBehaviour
{
	VectorLine line;
	Vector3[] linePoints;
	public Material material;
	public float lineWidth = 3;
	Player player;
	
	[HideInInspector]
	public List<Enemy> hitedEnemies;
	
	void Awake ()
	{
		linePoints = new Vector3[100];
			
		line = new VectorLine("Line", linePoints, material, lineWidth);
		
		player = GameObject.Find("GameManager").GetComponent<Player>();
		
		// The pool is created once in Awake, ahead of the Spawn calls in CleanUpAnimation.
		ObjectPool.CreatePool<ScoreHint>(scoreHintPrefab);
	}
	
	/// <summary>
	/// List order sets both the line's point order and the order of cleanup.
	/// </summary>
	public void AddHitedEnemy (Enemy hitedEnemy)
	{
		hitedEnemy.Glow();
		hitedEnemies.Add(hitedEnemy);
	}
	
	void FixedUpdate ()
	{
		for (int i = 0; i < hitedEnemies.Count; i++)
		{
			linePoints[i] = hitedEnemies[i].tsm.position;
		}
		
		line.Draw();
	}
	
	public ScoreHint scoreHintPrefab;
	
	bool isFinished;
	float scoreCounter;
	
	public IEnumerator CleanUpAnimation (bool canDestroy, bool canAddScore)
	{	
		scoreCounter = 0;
		while (hitedEnemies.Count > 0)
		{
			yield return new WaitForSeconds(0.08f);
			if (canDestroy)
			{
				ObjectPool.Recycle<Enemy>(hitedEnemies[0]);
			}
			
			if (canAddScore)
			{
				// The nth enemy scores n, so three enemies add 1 + 2 + 3 = 6 to player.score.
				++scoreCounter;
				ScoreHint scoreHintInstance = ObjectPool.Spawn<ScoreHint>(scoreHintPrefab);
				scoreHintInstance.Init("+" + scoreCounter, hitedEnemies[0].transform.position);
				player.score += scoreCounter;
			}
			hitedEnemies.RemoveAt(0);
		}
		ObjectPool.Recycle<Line>(this);
	}
}
