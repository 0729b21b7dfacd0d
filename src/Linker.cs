/*
 * While enableSprite is set, shows its child sprite and turns toward target each physics step;
 * otherwise it hides the sprite. Disabling resets both fields, so a re-enabled linker starts
 * hidden with no target.
 */
using UnityEngine;

public class Linker : MonoBehaviour
{
	public Transform target;
	public bool enableSprite;
	
	Transform tsm;	
	SpriteRenderer sr;
	
	void Awake ()
	{
		tsm = transform;
		sr = GetComponentInChildren<SpriteRenderer>();
	}
	
	void OnDisable ()
	{
		enableSprite = false;
		target = null;
	}
	
	void FixedUpdate ()
	{
		if (enableSprite == true)
		{
			sr.enabled = true;
			if (target)
			{
				tsm.LookAt(target);
			}
		}		
		else
		{
			sr.enabled = false;
		}
	}
}
