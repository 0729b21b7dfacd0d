/*
 * Share panel. Awake hides the four share buttons, requests a screenshot and shows the buttons
 * again one second later. A press and release over any direct child of this object runs the share
 * method that matches the released child. Each share method builds a language-specific content
 * table and logs its content entry.
 */
using UnityEngine;
using System.Collections;

public class ButtonShareWithScreenShot : MonoBehaviour {

	bool canLoad = false;
	Camera rayCamera;
	public GameObject sina;
	public GameObject twitter;
	public GameObject facebook;
	public GameObject more;

	public TextMesh messageText;

	void Awake(){
		if(transform.root.GetComponentInChildren<Camera>()){
			rayCamera = transform.root.GetComponentInChildren<Camera>();
		}else{
			rayCamera = Camera.main;
		}
		messageText.text = string.Empty;
		// The false call skips the wait and hides the buttons at once, so they are inactive when
		// the capture is requested. The true call shows them after one second.
		StartCoroutine (SetButtonActive (false));
		Application.CaptureScreenshot ("Screenshot.png");
		StartCoroutine (SetButtonActive ());
	}

	void Update(){
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit downHit = new RaycastHit ();
			if (Physics.Raycast (rayCamera.ScreenPointToRay (Input.mousePosition), out downHit)) {
				// Matching on the parent lets any direct child's collider count as a hit on this
				// panel; a hit on this object itself does not arm it.
				if(downHit.transform.parent == this.transform){
					canLoad = true;
				}
			}
			Debug.Log(rayCamera.name);
		}
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit upHit = new RaycastHit ();
			if (Physics.Raycast (rayCamera.ScreenPointToRay (Input.mousePosition), out upHit)) {
				if(upHit.transform.parent == this.transform && canLoad == true){

					// Only the single hit transform is compared, so one release runs at most one
					// share method.
					if(upHit.transform == sina.transform){
						ShareToSina();
					}
					if(upHit.transform == twitter.transform){
						ShareToTwitter();
					}
					if(upHit.transform == facebook.transform){
						ShareToFacebook();
					}
					if(upHit.transform == more.transform){
						More();
					}
					canLoad = false;
				}
			}
		}
	}

	IEnumerator SetButtonActive(bool isActive = true){
		if (isActive) {
			yield return new WaitForSeconds(1f);
		}
		sina.SetActive (isActive);
		twitter.SetActive (isActive);
		facebook.SetActive (isActive);
		more.SetActive (isActive);
	}
	void ShareToSina(){
		Debug.Log ("ShareToSina: " + GetContentWithLanguage () ["content"]);
	}

	void ShareToTwitter(){
		Debug.Log ("ShareToTwitter: " + GetContentWithLanguage () ["content"]);
	}

	void ShareToFacebook(){
		Debug.Log ("ShareToFacebook: " + GetContentWithLanguage () ["content"]);
	}

	void More(){
		Debug.Log ("More: " + GetContentWithLanguage () ["content"]);
	} 

	/// <summary>
	/// Builds a new table on each call with content, title, description, image, url, siteUrl and
	/// site keys. It picks the Simplified Chinese text only when the system language is
	/// ChineseSimplified, and every call also starts a three-second status message.
	/// </summary>
	Hashtable GetContentWithLanguage(){
		Hashtable Ht = new Hashtable();
		if (Application.systemLanguage == SystemLanguage.ChineseSimplified) {
			
			Ht ["content"] = "#连接消除#我的最高分：" + PlayerPrefs.GetFloat ("Record") + "，谁来超越我？！";
			Ht ["image"] = Application.persistentDataPath + "/Screenshot.png";
			
			Ht ["title"] = "连接消除";
			Ht ["description"] = "我的最高分:" + PlayerPrefs.GetFloat ("Record") + ",谁来超越我？！";
			Ht ["url"] = "https://play.google.com/store/apps/details?id=com.BelnoVans.LinkMatching";
			Ht ["siteUrl"] = "https://play.google.com/store/apps/details?id=com.BelnoVans.LinkMatching";
			Ht ["site"] = "连接消除";
			StartCoroutine (SetMessageText ("分享中..."));
			
		} else {
			Ht ["content"] = "#Link Matching#My record:" + PlayerPrefs.GetFloat ("Record") + ",can you beat me?";
			
			Ht ["title"] = "Link Matching";
			Ht ["description"] = "My record:" + PlayerPrefs.GetFloat ("Record") + ",can you beat me?";
			Ht ["image"] = Application.persistentDataPath + "/Screenshot.png";
			Ht ["url"] = "https://play.google.com/store/apps/details?id=com.BelnoVans.LinkMatching";
			Ht ["siteUrl"] = "https://play.google.com/store/apps/details?id=com.BelnoVans.LinkMatching";
			Ht ["site"] = "Link Matching";
			StartCoroutine (SetMessageText ("Sharing..."));
		}
		return Ht;
	}

	/// <summary>
	/// An empty string clears the message at once; any other text stays for three seconds and is
	/// then cleared.
	/// </summary>
	IEnumerator SetMessageText(string text){
		if(text != string.Empty){
			messageText.text = text;
			yield return new WaitForSeconds(3f);
			messageText.text = string.Empty;
		} else {
			messageText.text = string.Empty;
		}
	}
}
