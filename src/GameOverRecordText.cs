/*
 * Shows the stored best score on the game-over screen. When FinalScore beats Record, it first
 * saves FinalScore as the new record and tints the text newRecordColor.
 */
using UnityEngine;

public class GameOverRecordText : MonoBehaviour
{
	public TextMesh text;
	public TextMesh textShadow;
	void Awake ()
	{
		if (text)
		{
			if (PlayerPrefs.GetFloat("FinalScore") > PlayerPrefs.GetFloat("Record"))
			{
				text.color = newRecordColor;
				PlayerPrefs.SetFloat("Record", PlayerPrefs.GetFloat("FinalScore"));
			}
			text.text = "" + PlayerPrefs.GetFloat("Record");
		}
		
		if (textShadow)
		{
			textShadow.text = text.text;
		}
	}
	
	public Color newRecordColor;
}
