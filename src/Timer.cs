/*
 * Shows the Player's rounded timer as "Time: n" in the attached GUIText, scaling the font size
 * with screen width.
 */
using UnityEngine;

public class Timer : MonoBehaviour 
{
	void Start () 
	{
		player = GameObject.Find ("GameManager").GetComponent<Player> ();
		
		gt = guiText;
	}

	void Update () 
	{
		// For example, fontSize 20 on a 1000-pixel-wide screen gives 20 × 5 = 100.
		gt.fontSize = (int)(fontSize * (Screen.width * 0.005f));
				
		gt.text = "Time: " + Mathf.Round(player.timer);
	}
	
	public float fontSize;
	
	Player player;
	
	GUIText gt;
}
