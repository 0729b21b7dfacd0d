/*
 * Shows the new-record icon and text only when "FinalTime_Stage02" is strictly below
 * "RecordTime_Stage02". With no saved record that key reads 0, so a non-negative time shows
 * nothing.
 */
using UnityEngine;

public class EnableNewRecordIcon_Stage02 : MonoBehaviour {
	public GameObject newRecordIcon;
	public GameObject newRecordText;
	void Awake(){
		if(PlayerPrefs.GetFloat("FinalTime_Stage02") < PlayerPrefs.GetFloat ("RecordTime_Stage02")){
			newRecordIcon.SetActive(true);
			newRecordText.SetActive(true);
		}else{
			newRecordIcon.SetActive (false);
			newRecordText.SetActive(false);
		}
	}
}
