/*
 * Hint button for stage 2. A press whose ray hits this transform brightens the assigned sprite and
 * calls DrawHintLine(false) on the Player_Stage02 of the "GameManager" object. Any release
 * restores the sprite's starting color. Each frame it also shows player.hintLineCount in the text
 * mesh.
 */
using UnityEngine;
using System.Collections;

public class ButtonGetHint_Stage02 : MonoBehaviour {
	
	public SpriteRenderer spriteToTweenColor ;
	public TextMesh hintCount;
	public GameObject enabler;
	Color from;
	Color to;
	Transform tsm;
	Camera rayCamera;
	Player_Stage02 player;
	void Awake(){
		
		player = GameObject.Find ("GameManager").GetComponent<Player_Stage02> ();
		
		if (spriteToTweenColor) {
			from = spriteToTweenColor.color;
			
		}
		tsm = transform;
		if(transform.root.GetComponentInChildren<Camera>()){
			rayCamera = transform.root.GetComponentInChildren<Camera>();
		}else{
			rayCamera = Camera.main;
		}
		StartCoroutine (enablerUpdate ());
	}
	/// <summary>
	/// Shows enabler while player.enemiesToSum holds two or more entries, rechecking once a second.
	/// Once hintLineCount reaches zero, it hides enabler and stops for good.
	/// </summary>
	IEnumerator enablerUpdate(){
		while (true) {
			if(player.enemiesToSum.Count > 1){
				enabler.SetActive(true);
			}else{
				enabler.SetActive(false);
			}
			yield return new WaitForSeconds(1f);
			if(player.hintLineCount == 0){
				enabler.SetActive(false);
				break;
			}
		}
	}
	void Update() {
		hintCount.text = "" + player.hintLineCount;
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit = new RaycastHit(); 
			if(Physics.Raycast(rayCamera.ScreenPointToRay(Input.mousePosition), out hit))
			{
				if(hit.transform == transform){
					if (spriteToTweenColor) {
						// Multiplying a Color scales all four channels, so (0.4,0.4,0.4,1) becomes
						// (0.6,0.6,0.6,1.5).
						to = spriteToTweenColor.color * 1.5f;
						spriteToTweenColor.color = to;
						player.DrawHintLine(false);
					}
				}
			}
		}
		
		if (Input.GetMouseButtonUp (0)) {
			if (spriteToTweenColor) {
				
				spriteToTweenColor.color = from;
			}
		}
	}
}
