/*
 * Loads the "NextLevel" scene asynchronously and shows its progress as a percentage until the
 * scene activates.
 */
using UnityEngine;
using System.Collections;

public class LoadingScene : MonoBehaviour {
	GUIText loadingText;
	float timer;

	void Start(){
		StartCoroutine (loadScene ());
		timer = Time.time;
		loadingText = GetComponent<GUIText>();
	}
	
	AsyncOperation async;
	IEnumerator loadScene()
	{
		
		async=Application.LoadLevelAsync(PlayerPrefs.GetString("NextLevel"));
		async.allowSceneActivation = false;
		yield return async;
	}

	void Update(){
		loadingText.text = "(" + (int)(async.progress * 100)  + "/100)Loading...";
		// While allowSceneActivation is false, progress stops at 0.9, so this is the point where
		// the load is ready to switch.
		if (async.progress >= 0.9f) {
			Debug.Log("LoadScene: "+(Time.time - timer)+"ms");
			async.allowSceneActivation = true;
		}
	}
}
