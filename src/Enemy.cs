using UnityEngine;
using System.Collections.Generic;

public class Enemy : MonoBehaviour
{
	public Transform tsm;
	public Linker linker;
	public SpriteRenderer glowSprite;
	public Color color;
	public Sound destroySound;
	public float speed = 2f;
	public float spacing = 0.6f;
	
	Transform emitterTsm;
	EnemyEmitter emitter;
	
	void Awake ()
	{
		tsm = transform;
		linker = GetComponentInChildren<Linker>();
		glowSprite.enabled = false;
		ObjectPool.CreatePool(destroySound);
		GameObject emitterObj = GameObject.Find("EnemyEmitter");
		emitterTsm = emitterObj.transform;
		emitter = emitterObj.GetComponent<EnemyEmitter>();
	}
	
	public void Glow ()
	{
		glowSprite.enabled = true;
	}
	
	public void PlayDestorySound ()
	{
		ObjectPool.Spawn(destroySound, tsm.position, Quaternion.identity).GetComponent<AudioSource>().Play();
	}
	
	void FixedUpdate ()
	{
		List<Vector3> others = new List<Vector3>();
		foreach (Enemy e in emitter.enemyInstances)
		{
			if (e && e != this && e.gameObject.activeSelf)
			{
				others.Add(e.tsm.position);
			}
		}
		tsm.position = Drift(tsm.position, emitterTsm.position, speed * Time.deltaTime, spacing, others);
	}
	
	// A step toward the centre that slides round the tiles nearer the centre and comes no closer to a
	// tile within spacing, so the tiles pack round the centre.
	public static Vector3 Drift (Vector3 position, Vector3 centre, float step, float spacing, List<Vector3> others)
	{
		float d = Vector3.Distance(position, centre);
		Vector3 next = d > step ? position + (centre - position) / d * step : centre;
		foreach (Vector3 p in others)
		{
			if (Vector3.Distance(next, p) < spacing && Vector3.Distance(p, centre) <= d)
			{
				next = p + (next - p).normalized * spacing;
			}
		}
		foreach (Vector3 p in others)
		{
			if (Vector3.Distance(next, p) < spacing * 0.99f && Vector3.Distance(next, p) < Vector3.Distance(position, p))
			{
				return position;
			}
		}
		return Vector3.Distance(next, centre) < d ? next : position;
	}
}
