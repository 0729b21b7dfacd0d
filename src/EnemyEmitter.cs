/*
 * As soon as the emitter wakes, fills enemyInstances up to 50 enemies. Each is a random prefab
 * from enemyPrefabs, placed by RandomPosition and tagged "Enemy". RandomPosition is public so
 * other code can reuse it, and the yellow wire sphere shows radius when the emitter is selected in
 * the editor.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyEmitter : MonoBehaviour
{
	public Enemy[] enemyPrefabs;
	public float spawnDelay = 0.5f;
	public float radius = 20;
	float angle;
	[HideInInspector]
	public List<Enemy> enemyInstances;	
	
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
		// Each pass creates a new object, so the Contains check never rejects it and every
		// iteration adds one.
		while (enemyInstances.Count < 50)
		{
			Enemy newEnemy = (Enemy) Instantiate(enemyPrefabs[Random.Range(0, enemyPrefabs.Length)], RandomPosition(), Quaternion.identity);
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
