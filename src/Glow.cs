/*
 * Fires the child Animator's "GoStart" trigger each time this object is enabled.
 */
using UnityEngine;

public class Glow : MonoBehaviour
{
	Animator animator;
	void Awake ()
	{
		animator = GetComponentInChildren<Animator>();
	}
	
	void OnEnable ()
	{
		animator.SetTrigger("GoStart");
	}
}
