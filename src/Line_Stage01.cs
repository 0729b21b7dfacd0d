/*
 * Clears a chain of hit enemies from the front of hitedEnemies, one every 0.08 seconds. Depending
 * on its flags, it hides the next enemy's link sprite and shows a rising score hint that is also
 * added to the Player on GameManager. It also recycles the front enemy by moving it to a fresh
 * EnemyEmitter position with its glow turned off, instead of destroying it.
 */
using Vectrosity;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Line_Stage01 : MonoBehaviour
{
	EnemyEmitter enemyEmitter;
	
	public bool canDrawLine = true;
	public bool canDestroyEnemy = true;
	public bool canAddScore = true;
	
	public List<Enemy> hitedEnemies;
	
	Player player;
	
	void Awake ()
	{
		player = GameObject.Find("GameManager").GetComponent<Player>();
		
		enemyEmitter = GameObject.Find("EnemyEmitter").GetComponent<EnemyEmitter>();
	}

	void Update ()
	{
		
	}
	
	public ScoreHint scoreHintPrefab;
	
	bool isFinished;
	
	float scoreCounter;
	
	public IEnumerator CleanUpAnimation ()
	{	
		scoreCounter = 0;
		while (hitedEnemies.Count > 0)
		{
			yield return new WaitForSeconds(0.08f);
			if (canDrawLine)
			{
				if (hitedEnemies.Count > 1)
				{
					hitedEnemies[1].linker.enableSprite = false;
				}				
			}
						
			if (canAddScore)
			{
				// The first enemy scores 1, the second 2, and so on, so four enemies give 10 in
				// total.
				++scoreCounter;
				ScoreHint scoreHintInstance = ObjectPool.Spawn<ScoreHint>(scoreHintPrefab);
				scoreHintInstance.Init("+" + scoreCounter, hitedEnemies[0].transform.position);
				player.score += scoreCounter;
			}
			
			if (canDestroyEnemy)
			{if (hitedEnemies.Count > 0)
			{
				// Hides the next enemy's link sprite before the front enemy moves away.
				if (hitedEnemies.Count > 1)
				{
					hitedEnemies[1].linker.enableSprite = false;
				}
				hitedEnemies[0].PlayDestorySound();
				// Reuses the enemy by sending it to a new spot around the emitter instead of
				// destroying it.
				hitedEnemies[0].tsm.position = enemyEmitter.RandomPosition();
				hitedEnemies[0].glowSprite.enabled = false;
			}}
			
			hitedEnemies.RemoveAt(0);
		}
	}
}
