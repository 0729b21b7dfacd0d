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
		Vector3 centre = emitterTsm.position;
		float d = Vector3.Distance(tsm.position, centre);
		Vector3 next = d > speed * Time.deltaTime ? tsm.position + (centre - tsm.position) / d * (speed * Time.deltaTime) : centre;
		bool blocked = false;
		for (int i = 0; i < emitter.enemyInstances.Count; i++)
		{
			Enemy_Stage02 e = emitter.enemyInstances[i];
			if (!e || e == this || !e.go.activeSelf)
			{
				continue;
			}
			float de = Vector3.Distance(e.tsm.position, centre);
			blocked |= (de < d || (de == d && i < emitter.enemyInstances.IndexOf(this))) && Vector3.Distance(next, e.tsm.position) < spacing;
			if (Vector3.Distance(tsm.position, e.tsm.position) <= nearestBrotherRadio)
			{
				nearestBrothers.Add(e);
			}
		}
		if (!blocked)
		{
			tsm.position = next;
		}
	}
}
