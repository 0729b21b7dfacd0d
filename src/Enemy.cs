using UnityEngine;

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
		Vector3 centre = emitterTsm.position;
		float d = Vector3.Distance(tsm.position, centre);
		Vector3 next = d > speed * Time.deltaTime ? tsm.position + (centre - tsm.position) / d * (speed * Time.deltaTime) : centre;
		for (int i = 0; i < emitter.enemyInstances.Count; i++)
		{
			Enemy e = emitter.enemyInstances[i];
			float de = e ? Vector3.Distance(e.tsm.position, centre) : 0;
			if (e && e != this && e.gameObject.activeSelf && (de < d || (de == d && i < emitter.enemyInstances.IndexOf(this))) && Vector3.Distance(next, e.tsm.position) < spacing)
			{
				return;
			}
		}
		tsm.position = next;
	}
}
