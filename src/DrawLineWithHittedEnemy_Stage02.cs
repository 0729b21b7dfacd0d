using UnityEngine;
using System.Collections.Generic;

public class DrawLineWithHittedEnemy_Stage02 : MonoBehaviour
{
	public List<Enemy_Stage02> hitedEnemies;
	
	Player_Stage02 player;
	LineRenderer lineRenderer;
	
	void Awake ()
	{
		player = GetComponent<Player_Stage02>();
		lineRenderer = GetComponent<LineRenderer>();
	}
	
	void Update ()
	{
		RaycastHit hit;
		Enemy_Stage02 enemy = null;
		if ((Input.GetMouseButtonDown(0) || Input.GetMouseButton(0)) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			enemy = hit.transform.GetComponent<Enemy_Stage02>();
		}
		if (Input.GetMouseButtonDown(0) && enemy)
		{
			hitedEnemies.Clear();
			hitedEnemies.Add(enemy);
		}
		else if (Input.GetMouseButton(0) && enemy && hitedEnemies.Count > 0 && !hitedEnemies.Contains(enemy) && hitedEnemies[hitedEnemies.Count - 1].nearestBrothers.Contains(enemy))
		{
			hitedEnemies.Add(enemy);
		}
		
		player.number2 = 0;
		lineRenderer.SetVertexCount(hitedEnemies.Count);
		for (int i = 0; i < hitedEnemies.Count; i++)
		{
			player.number2 += hitedEnemies[i].number;
			lineRenderer.SetPosition(i, hitedEnemies[i].tsm.position);
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			if (hitedEnemies.Count > 0 && player.number2 == player.number1)
			{
				hitedEnemies.ForEach(e => e.go.SetActive(false));
				player.RandomNumber();
			}
			hitedEnemies.Clear();
			player.number2 = 0;
			lineRenderer.SetVertexCount(0);
		}
	}
}
