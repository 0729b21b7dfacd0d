/*
 * Drives the stage two sum display from Player_Stage02 and DrawLineWithHittedEnemy_Stage02 on
 * GameManager. Each physics step it eases the shown first number toward player.number1 and writes
 * number2. It also spells out the chained enemies' numbers as a sum, and sets the equal sign and
 * number2's colour from how the two numbers compare.
 */
using UnityEngine;

public class NumberDisplay_Stage02 : MonoBehaviour
{
	public Color equalColor;
	public Color notEqualColor;
	
	TextMesh number1;
	TextMesh number2;
	TextMesh playerInput;
	TextMesh equal;
	
	Player_Stage02 player;
	Color zeroColor;
	
	DrawLineWithHittedEnemy_Stage02 drawLineWithHittedEnemy;
	
	void Awake ()
	{
		number1 = transform.Find("Number1").GetComponent<TextMesh>();
		number2 = transform.Find("Number2").GetComponent<TextMesh>();
		playerInput = transform.Find("PlayerInput").GetComponent<TextMesh>();
		// This is captured before any update recolours the text, so it keeps number2's starting
		// colour.
		zeroColor = number2.color;
		equal = transform.Find("Equal").GetComponent<TextMesh>();
		player = GameObject.Find("GameManager").GetComponent<Player_Stage02>();
		drawLineWithHittedEnemy = GameObject.Find("GameManager").GetComponent<DrawLineWithHittedEnemy_Stage02>();
	}
	
	float lerpNumber;
	void FixedUpdate ()
	{
		// Moves a fraction of the way each step, so the shown value counts toward a new target
		// over several steps.
		lerpNumber = Mathf.Lerp(lerpNumber, player.number1, Time.deltaTime * 6);
		number1.text = "" + Mathf.Round(lerpNumber);
		number2.text = "" + player.number2;
		playerInput.text = "";
		for (int i = 0; i < drawLineWithHittedEnemy.hitedEnemies.Count; i++)
		{
			if (i > 0)
			{
				// For numbers 3, 5 and 2, the text reads "3+5+2".
				playerInput.text += "+" + drawLineWithHittedEnemy.hitedEnemies[i].number;
			}
			else
			{
				playerInput.text +=  "" + drawLineWithHittedEnemy.hitedEnemies[i].number;
			}
		}

		if (player.number1 == player.number2)
		{
			equal.text = "=";
			number2.color = equalColor;
		}
		// This runs after the equal check, so when both numbers are 0 the sign reads "=" but the
		// colour is zeroColor. If only number2 is 0, the check below overrides it with
		// notEqualColor.
		if (player.number2 == 0)
		{
			number2.color = zeroColor;
		}
		if (player.number1 != player.number2)
		{
			equal.text = "≠";
			number2.color = notEqualColor;
		}
	}
}
