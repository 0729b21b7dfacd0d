/*
 * Writes the last run's FinalScore from PlayerPrefs into the text and copies it to the shadow
 * text.
 */
using UnityEngine;

public class GameOverScoreText : MonoBehaviour
{
	public TextMesh text;
	public TextMesh textShadow;
	void Awake ()
	{
		if (text)
		{
			text.text = "" + PlayerPrefs.GetFloat("FinalScore");
		}
		
		if (textShadow)
		{
			textShadow.text = text.text;
		}
	}
}
