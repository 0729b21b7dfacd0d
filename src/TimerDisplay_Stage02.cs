/*
 * Writes the Player_Stage02 timer from GameManager into the text as mm:ss each physics step.
 */
using UnityEngine;

public class TimerDisplay_Stage02 : MonoBehaviour
{
	void Start ()
	{
		player = GameObject.Find("GameManager").GetComponent<Player_Stage02>();
	}
	
	void FixedUpdate ()
	{
		// The timer is rounded before splitting, so 83.4 becomes 83 and shows as "01:23".
		float minute = Mathf.Floor(Mathf.Round(player.timer) / 60);
		float second = Mathf.Round(player.timer) % 60;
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
		
		timer.text = minuteString + ":" + secondString;
	}
	
	Player_Stage02 player;
	
	public TextMesh timer;
}
