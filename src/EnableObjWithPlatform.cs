using UnityEngine;

public class EnableObjWithPlatform : MonoBehaviour {
	public GameObject androidGameObject;
	public GameObject iosGameObject;
	void Awake(){
		androidGameObject.SetActive (true);
		iosGameObject.SetActive (false);
	}
}
