/*
 * Every three seconds, replaces each mesh-rendering child with a randomly chosen Enemy1, Enemy2 or
 * Enemy3 prefab loaded from Resources, placed at the same spot and parented here. The coroutine
 * restarts itself, so each replacement is swapped again on the next pass.
 */
using UnityEngine;
using System.Collections;

public class EnemyArray : MonoBehaviour
{
	MeshRenderer[] enemiesMesh;
	
	void Start ()
	{
		StartCoroutine("ArrayUpdate");
	}
	
	IEnumerator ArrayUpdate ()
	{
		enemiesMesh = GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer enemyMesh in enemiesMesh)
		{
			int num = UnityEngine.Random.Range(1, 4);
			// Destroy only takes effect at the end of the frame, so deactivating hides the old
			// mesh at once.
			enemyMesh.gameObject.SetActive(false);
			GameObject newEnemy = (GameObject)Instantiate(Resources.Load("Models/NewEnemies/Enemy" + num), enemyMesh.transform.position, Quaternion.identity);
			newEnemy.transform.parent = transform;
			Destroy(enemyMesh.gameObject);
		}
		
		yield return new WaitForSeconds(3);
		
		StartCoroutine("ArrayUpdate");
	}
}
