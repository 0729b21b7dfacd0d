/*
 * Activates iosGameObject only on the iPhone player and androidGameObject on every other platform,
 * the editor included.
 */
using UnityEngine;

public class EnableObjWithPlatform : MonoBehaviour {
	public GameObject androidGameObject;
	public GameObject iosGameObject;
	void Awake(){
		androidGameObject.SetActive (Application.platform != RuntimePlatform.IPhonePlayer);
		iosGameObject.SetActive (Application.platform == RuntimePlatform.IPhonePlayer);
	}
}
