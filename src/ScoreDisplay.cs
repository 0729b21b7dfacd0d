/*
 * Copies the Player score from GameManager into the score text and its shadow every physics step.
 */
using UnityEngine;

public class ScoreDisplay : MonoBehaviour
{
	void Awake ()
	{
		player = GameObject.Find ("GameManager").GetComponent<Player> ();
	}
	
	void FixedUpdate ()
	{		
		scoreGuiText.text = "" + player.score;
		scoreShadowGuiText.text = scoreGuiText.text;
	}
	
	Player player;
	public TextMesh scoreGuiText;
	public TextMesh scoreShadowGuiText;
}
