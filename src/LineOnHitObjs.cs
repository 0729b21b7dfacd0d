/*
 * Draws a line through the positions of hitObjs and, once CleanUpAnimation starts, clears them one
 * at a time. Every 0.08 seconds the first object is moved off to a far corner rather than
 * destroyed, removed from the list, and the remaining list is sent to GameManager's AddScore. The
 * coroutine restarts itself until the list is empty, then destroys this object. Update rebuilds
 * the line each frame from whichever objects still exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LineOnHitObjs : MonoBehaviour
{
	LineRenderer line;
    public List<GameObject> hitObjs;
	GameObject gameManager;
	
	public bool animationStarted;
	
	void Awake ()
	{
		gameManager = GameObject.Find("GameManager");
		hitObjs = new List<GameObject>();
		// The renderer is added in code, so the line exists without any prefab setup.
		line = gameObject.AddComponent("LineRenderer") as LineRenderer;
		line.SetVertexCount(0);
		line.material = Resources.Load("Materials/Line") as Material;
        line.SetWidth(0.3f, 0.3f);
		line.useWorldSpace = false;
    }
	
	void Update ()
	{
		if (hitObjs.Count > 0)
		{
			// Tiling equals the number of segments, so the texture repeats once between each pair
			// of objects.
			line.material.mainTextureScale = new Vector2(GetHitObjsPosition(hitObjs).Count - 1, 1);
			SetPosition();
        }
    }
	
	void SetPosition ()
	{
		List<Vector3> hitObjsPos = GetHitObjsPosition(hitObjs);
		// Each object gets a vertex plus a midpoint toward the next one. Three positions give 5
		// vertices, and an empty list would give -1, hence the clamp.
		int vertCount = hitObjsPos.Count * 2 -1;
		
		if(vertCount < 0)
		{
			vertCount = 0;
		}
		
        line.SetVertexCount(vertCount);

        // The loop fills every vertex except the last object's, which is written after the loop at
        // vertCount - 1.
        for(int i = 0; i < hitObjsPos.Count - 1; i++)
        {
            line.SetPosition(i * 2, hitObjsPos[i]);
			line.SetPosition(i * 2 + 1, (hitObjsPos[i] + hitObjsPos[i + 1]) * 0.5f);
        }

		Vector3 lastPoint = hitObjsPos.Count > 0 ? hitObjsPos[hitObjsPos.Count - 1] : Vector3.zero;
		
		if (vertCount > 0)
		{
			line.SetPosition(vertCount - 1, lastPoint);
		}
    }
	
	public IEnumerator CleanUpAnimation ()
	{
		animationStarted = true;
		yield return new WaitForSeconds(0.08f);
		if (hitObjs.Count > 0)
		{
			FakeDestroy(hitObjs[0]);
			hitObjs.RemoveAt(0);		
			
			// This check comes after removal, so the final object sends no AddScore. With 3
			// objects, AddScore receives lists of 2 and then 1.
			if (hitObjs.Count > 0 && gameManager)
			{
				// DontRequireReceiver keeps this silent when nothing on GameManager handles
				// AddScore.
				gameManager.SendMessage("AddScore", hitObjs, SendMessageOptions.DontRequireReceiver);
			}
			
			// Each pass starts a fresh coroutine instead of looping, so the wait and removal
			// repeat until hitObjs is empty.
			StartCoroutine (CleanUpAnimation ());
		}
		else if (line) 
		{
			//Actually Line destroy is here
			Destroy(gameObject);
		}
	}
	
	void FakeDestroy (GameObject obj)
	{
		// The int overload returns 1 to 4, so one case is always taken and pos is never left at
		// zero.
		int index = UnityEngine.Random.Range(1, 5);
		
		Vector3 pos = Vector3.zero;
		float range = 20f;
		
		switch (index)
		{				
			case 1:
				pos = new Vector3(-range, range, 0);
				break;
			case 2:
				pos = new Vector3(range, -range, 0);
				break;
			case 3:
				pos = new Vector3(range, range, 0);
				break;				
			case 4:
				pos = new Vector3(-range, -range, 0);
				break;				
		}
		
		obj.transform.position = pos;
	}
	
	List<Vector3> GetHitObjsPosition (List<GameObject> hitObjs)
	{
		if (hitObjs.Count > 0)
		{
			List<Vector3> hitObjsPosition = new List<Vector3>();
			foreach(GameObject obj in hitObjs)
			{
				// Destroyed objects test false and are skipped, so the result can be shorter than
				// hitObjs.
				if (obj)
				{
					hitObjsPosition.Add(obj.transform.position);
				}
			}
			
			return hitObjsPosition;
		}
		return null;
	}
}
