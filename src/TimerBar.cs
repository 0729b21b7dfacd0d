/*
 * Shows the Player's remaining time as a bar and a number, and doubles as an exit button. The
 * fill's cutoff and its red-to-green colour come from the timer divided by 60. Tapping the bar
 * once swaps the number for the exit icon, tapping again while the icon shows stores exitLevelName
 * and loads LoadingScene, and tapping elsewhere cancels. On game over it hides itself if the timer
 * has run out.
 */
using UnityEngine;

public class TimerBar : MonoBehaviour 
{
	void Start () 
	{
		player = GameObject.Find ("GameManager").GetComponent<Player> ();
		
		EventManager.OnGameOver += GameOver;
		
		exitIcon.SetActive(false);
	}
	
	void FixedUpdate ()
	{		
		// 60 seconds is a full bar. For example, 30 seconds gives 0.5, a cutoff of 0.5 and a
		// colour midway between red and green; Color.Lerp clamps, so times above 60 stay green.
		float time = player.timer / 60;
		
		if (enableExitIcon == false)
		{
			timerTextMesh.text = "" + Mathf.Round(player.timer);
			timerShadowTextMesh.text = timerTextMesh.text;
			exitIcon.SetActive(false);
		}
		else
		{
			timerTextMesh.text = "";
			timerShadowTextMesh.text = timerTextMesh.text;
			exitIcon.SetActive(true);
		}
		
		timerBarFillMesh.material.SetFloat("_Cutoff", time);
		timerTextMesh.color = Color.Lerp(Color.red, Color.green, time);
		timerBarFillMesh.material.SetColor("_Color", Color.Lerp(Color.red, Color.green, time));
	}
	
	void OnDestroy ()
	{
		// Undoes the subscription made in Start, so the event stops calling into this destroyed
		// component.
		EventManager.OnGameOver -= GameOver;
	}
	
	void GameOver ()
	{
		if (player.timer <= 0)
		{
			gameObject.SetActive(false);
		}
	}
	
	void Update ()
	{
		if (Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			// Uses the first camera under the same root; without one, clicks are ignored.
			Camera mainCamera = transform.root.GetComponentInChildren<Camera>();
			if(!mainCamera)
			{
				return;
			}
			
			Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit);
		    if (hit.transform == transform)
		    {
				// The flag is checked before it is set, so only a second tap on the bar while the
				// icon shows leaves the scene.
				if (enableExitIcon == true)
				{
					PlayerPrefs.SetString("NextLevel", exitLevelName);
					Application.LoadLevel("LoadingScene");
				}
				enableExitIcon = true;
			}
			else
			{
				enableExitIcon = false;
			}
		}
	}
	
	public string exitLevelName;
	public GameObject exitIcon;
	public TextMesh timerTextMesh;
	public TextMesh timerShadowTextMesh;
	public MeshRenderer timerBarFillMesh;
	
	Player player;
	
	bool enableExitIcon;
}
