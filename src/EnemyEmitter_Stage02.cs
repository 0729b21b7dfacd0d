/*
 * On wake, spawns Enemy_Stage02 instances until enemyInstances holds maxEnemies. Each is a random
 * prefab from enemyPrefabs, placed by RandomPosition and tagged "Enemy". RandomPosition is public
 * so other code can reuse it, and the yellow wire sphere shows radius when the emitter is selected
 * in the editor.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyEmitter_Stage02 : MonoBehaviour
{
	public Enemy_Stage02[] enemyPrefabs;
	public float spawnDelay = 0.5f;
	public float radius = 20;
	public int maxEnemies = 50;
	float angle;
	[HideInInspector]
	public List<Enemy_Stage02> enemyInstances;
	
	void Awake ()
	{
		SpawnEnemy();
	}
	
	public Vector3 RandomPosition ()
	{
		// The int overload excludes 360, so angle is a whole number from 0 to 359.
		angle = UnityEngine.Random.Range(0, 360);
		float x = transform.position.x + radius * Mathf.Cos(angle);
		float z = transform.position.z + radius * Mathf.Sin(angle);
		float y = 0;
		
		return new Vector3(x, z, y);
	}
	
	public void SpawnEnemy ()
	{		
		// If maxEnemies is at or below the current count, nothing spawns; otherwise every
		// iteration adds one new instance.
		while (enemyInstances.Count < maxEnemies)
		{
			Enemy_Stage02 newEnemy = (Enemy_Stage02) Instantiate(enemyPrefabs[Random.Range(0, enemyPrefabs.Length)], RandomPosition(), Quaternion.identity);
			newEnemy.tag = "Enemy";
			if (!enemyInstances.Contains(newEnemy))
			{
				enemyInstances.Add(newEnemy);
			}
		}
	}
	
	void OnDrawGizmosSelected ()
	{
		Gizmos.color = Color.yellow;		
		Gizmos.DrawWireSphere(transform.position, radius);
	}
}
