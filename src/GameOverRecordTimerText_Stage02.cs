/*
 * Shows the best Stage02 time as mm:ss. When FinalTime_Stage02 is lower than the stored record, it
 * saves that time as the new record and tints the text, since a shorter time counts as better.
 */
using UnityEngine;

public class GameOverRecordTimerText_Stage02 : MonoBehaviour
{
	public TextMesh text;
	public TextMesh textShadow;
	void Awake ()
	{
		if (text)
		{
			if (PlayerPrefs.GetFloat("FinalTime_Stage02") < PlayerPrefs.GetFloat("RecordTime_Stage02"))
			{
				text.color = newRecordColor;
				PlayerPrefs.SetFloat("RecordTime_Stage02", PlayerPrefs.GetFloat("FinalTime_Stage02"));
			}
			// The time is rounded to whole seconds before splitting. For example, 125.6 becomes
			// 126, which gives 2 minutes and 6 seconds, shown as "02:06".
			float minute = Mathf.Floor(Mathf.Round(PlayerPrefs.GetFloat("RecordTime_Stage02")) / 60);
			float second = Mathf.Round(PlayerPrefs.GetFloat("RecordTime_Stage02")) % 60;
			string minuteString = "" + minute;
			string secondString = "" + second;
			
			if (minute < 10)
			{
				minuteString = "0" + minute;
			}
			
			if (second < 10)
			{
				secondString = "0" + second;
			}
			
			text.text = minuteString + ":" + secondString;
		}
		
		if (textShadow)
		{			
			textShadow.text = text.text;
		}
	}
	
	public Color newRecordColor;
}
