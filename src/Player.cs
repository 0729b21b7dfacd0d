using UnityEngine;
using System.Collections.Generic;

public class Player : MonoBehaviour
{
	public float score;
	public float timer = 60;
	
	Line_Stage01 line;
	bool chainStarted;
	bool gameOver;
	
	void Awake ()
	{
		line = GetComponent<Line_Stage01>();
		ObjectPool.CreatePool(line.scoreHintPrefab);
	}
	
	void Update ()
	{
		if (gameOver)
		{
			return;
		}
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			timer = 0;
			gameOver = true;
			EventManager.GameOver();
			return;
		}
		
		RaycastHit hit;
		Enemy enemy = null;
		if ((Input.GetMouseButtonDown(0) || Input.GetMouseButton(0)) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
		{
			enemy = hit.transform.GetComponent<Enemy>();
		}
		List<Enemy> chain = line.hitedEnemies;
		if (Input.GetMouseButtonDown(0) && enemy && chain.Count == 0)
		{
			chainStarted = true;
			enemy.Glow();
			chain.Add(enemy);
		}
		else if (Input.GetMouseButton(0) && chainStarted && enemy && !chain.Contains(enemy) && enemy.color == chain[0].color)
		{
			enemy.Glow();
			enemy.linker.target = chain[chain.Count - 1].tsm;
			enemy.linker.enableSprite = true;
			chain.Add(enemy);
		}
		
		if (Input.GetMouseButtonUp(0) && chainStarted)
		{
			chainStarted = false;
			if (chain.Count >= 2)
			{
				line.StartCoroutine(line.CleanUpAnimation());
			}
			else
			{
				chain.ForEach(e => e.glowSprite.enabled = false);
				chain.Clear();
			}
		}
	}
	
	public void AddScore (List<GameObject> rest)
	{
		score += rest.Count;
	}
}
