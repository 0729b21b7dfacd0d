/*
 * Shows the new-record icon and text only when "FinalScore" is strictly greater than the saved
 * "Record"; an equal score hides both.
 */
using UnityEngine;

public class EnableNewRecordIcon_Stage01 : MonoBehaviour {
	public GameObject newRecordIcon;
	public GameObject newRecordText;
	void Awake(){
		if(PlayerPrefs.GetFloat("FinalScore") > PlayerPrefs.GetFloat ("Record")){
			newRecordIcon.SetActive(true);
			newRecordText.SetActive(true);
		}else{
			newRecordIcon.SetActive (false);
			newRecordText.SetActive(false);
		}
	}
}
