using UnityEngine;
using System.Collections.Generic;

public class Enemy_Stage02 : MonoBehaviour
{
	public Transform tsm;
	public GameObject go;
	public int number;
	public List<Enemy_Stage02> nearestBrothers;
	public float nearestBrotherRadio = 0.69f;
	public float speed = 2f;
	public float spacing = 0.6f;
	
	EnemyEmitter_Stage02 emitter;
	Transform emitterTsm;
	
	void Awake ()
	{
		tsm = transform;
		go = gameObject;
		number = Random.Range(1, 10);
		GetComponentInChildren<TextMesh>().text = "" + number;
		emitterTsm = GameObject.Find("EnemyEmitter").transform;
		emitter = emitterTsm.GetComponent<EnemyEmitter_Stage02>();
	}
	
	void FixedUpdate ()
	{
		nearestBrothers.Clear();
		List<Vector3> others = new List<Vector3>();
		foreach (Enemy_Stage02 e in emitter.enemyInstances)
		{
			if (e && e != this && e.go.activeSelf)
			{
				others.Add(e.tsm.position);
				if (Vector3.Distance(tsm.position, e.tsm.position) <= nearestBrotherRadio)
				{
					nearestBrothers.Add(e);
				}
			}
		}
		tsm.position = Enemy.Drift(tsm.position, emitterTsm.position, speed * Time.deltaTime, spacing, others);
	}
}
