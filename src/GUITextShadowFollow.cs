using UnityEngine;

public class GUITextShadowFollow : MonoBehaviour {

	public GUIText target;
	GUIText self;
	void Start () {
		self = GetComponent<GUIText> ();
	}
	
	// Update is called once per frame
	void Update () {
		self.text = target.text;
	}
}
