/*
 * Copies the target TextMesh's text into this object's TextMesh every frame.
 */
using UnityEngine;

public class MeshTextShadowFollow : MonoBehaviour
{
	public TextMesh target;
	TextMesh self;
	void Awake ()
	{
		self = GetComponent<TextMesh>();
	}
	
	void Update ()
	{
		self.text = target.text;
	}
}
