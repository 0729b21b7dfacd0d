/*
 * Brightens this button's child sprite while it is pressed. A press whose ray hits this transform
 * multiplies the sprite color by 1.5, and any release restores the color captured in Start.
 * Setting canTween to false stops both steps.
 */
using UnityEngine;

public class ButtonTweenColor : MonoBehaviour {
	
	public ButtonColorTweener buttonColorTweener;
	Camera rayCamera;
	/// <summary>
	/// All three fields are NonSerialized, so Start fills them at runtime.
	/// </summary>
	[System.Serializable]
	public class ButtonColorTweener{
		[System.NonSerialized]
		public Color from;
		[System.NonSerialized]
		public Color to;
		[System.NonSerialized]
		public SpriteRenderer bg;
	}
	
	
	
	
	public bool canTween = true;
	void Start(){
		buttonColorTweener.bg = GetComponentInChildren<SpriteRenderer>();
		buttonColorTweener.from = buttonColorTweener.bg.color;

		if (transform.root.GetComponentInChildren<Camera> ()) {
			rayCamera = transform.root.GetComponentInChildren<Camera> ();
		} else {
			rayCamera = Camera.main;
		}
	}
	
	
	
	void Update(){
		if (!canTween) {
			return;
		}

		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit = new RaycastHit(); 
			if(Physics.Raycast(rayCamera.ScreenPointToRay(Input.mousePosition), out hit))
			{
				if(hit.transform == transform){
					if(buttonColorTweener.bg){
						// Color times a float scales every channel, so (0.4,0.4,0.4,1) becomes
						// (0.6,0.6,0.6,1.5).
						buttonColorTweener.to = buttonColorTweener.bg.color * 1.5f;
						buttonColorTweener.bg.color = buttonColorTweener.to;
					}
				}
			}
		}
		
		if (Input.GetMouseButtonUp (0)) {
			if(buttonColorTweener.bg){
				
				buttonColorTweener.bg.color = buttonColorTweener.from;
			}
		}
	}
}
