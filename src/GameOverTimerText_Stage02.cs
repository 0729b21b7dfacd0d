/*
 * Shows the last Stage02 run time from PlayerPrefs as zero-padded mm:ss and mirrors it into the
 * shadow text.
 */
using UnityEngine;

public class GameOverTimerText_Stage02 : MonoBehaviour
{
	public TextMesh timerText;
	public TextMesh timerTextShadow;
	void Awake ()
	{
		if (timerText)
		{
			// Seconds are rounded first, so 59.6 becomes 60 and shows as "01:00" rather than
			// "00:60".
			float minute = Mathf.Floor(Mathf.Round(PlayerPrefs.GetFloat("FinalTime_Stage02")) / 60);
			float second = Mathf.Round(PlayerPrefs.GetFloat("FinalTime_Stage02")) % 60;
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
			
			timerText.text = minuteString + ":" + secondString;
		}
		
		if (timerTextShadow)
		{			
			timerTextShadow.text = timerText.text;
		}
	}

	void FixedUpdate ()
	{

	}
}
