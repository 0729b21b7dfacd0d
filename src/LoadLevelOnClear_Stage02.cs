/*
 * After a five-second delay, polls every 0.1 seconds for objects tagged "Enemy". Once none remain,
 * it saves player.timer as "FinalTime_Stage02", stores levelName as "NextLevel" and loads
 * "LoadingScene".
 */
using UnityEngine;
using System.Collections;

public class LoadLevelOnClear_Stage02 : MonoBehaviour {
	Player_Stage02 player;
	public string levelName;
	void Start(){
		player = GetComponent<Player_Stage02> ();
		StartCoroutine (CanLoadTest ());
	}
	
	IEnumerator CanLoadTest(){
		yield return new WaitForSeconds (5f);
		while (true) {
			if (GameObject.FindGameObjectsWithTag ("Enemy").Length == 0){
				Debug.Log("游戏结束！");
				PlayerPrefs.SetFloat("FinalTime_Stage02",player.timer);
				PlayerPrefs.SetString ("NextLevel", levelName);
				Application.LoadLevel ("LoadingScene");
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
}
