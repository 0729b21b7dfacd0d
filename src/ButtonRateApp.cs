/*
 * Calls PromptIfNetworkAvailable on the shared UniRate instance when this object is clicked. A
 * press whose ray hits this transform arms canLoad, and a release that hits it again makes the
 * call once and disarms.
 */
using UnityEngine;

public class ButtonRateApp : MonoBehaviour {
	
	bool canLoad = false;
	Camera rayCamera;
	void Start(){
		if(transform.root.GetComponentInChildren<Camera>()){
			rayCamera = transform.root.GetComponentInChildren<Camera>();
		}else{
			rayCamera = Camera.main;
		}
	}
	void Update(){
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit downHit = new RaycastHit ();
			if (Physics.Raycast (rayCamera.ScreenPointToRay (Input.mousePosition), out downHit)) {
				if(downHit.transform == this.transform){
					canLoad = true;
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit upHit = new RaycastHit ();
			if (Physics.Raycast (rayCamera.ScreenPointToRay (Input.mousePosition), out upHit)) {
				if(upHit.transform == this.transform){
					if(canLoad == true){
						canLoad = false;
						UniRate.Instance.PromptIfNetworkAvailable();
					}
				}
			}
			
		}
	}
}
