/*
 * Slides between hint pages. A press followed by a drag left or right steps curPage by one,
 * curPage is clamped to 1 through the page count, and the object eases toward that page's
 * transform.
 */
using UnityEngine;

public class HintPage : MonoBehaviour
{
	public Transform[] pagesTsm;
	public int curPage;
	bool canSilde;
	float x;
	void Update ()
	{
		TouchSlidePage();
		
		curPage = Mathf.Clamp(curPage, 1, pagesTsm.Length);
		
		if (pagesTsm.Length > 0)
		{
			transform.position = Vector3.Lerp(transform.position, pagesTsm[curPage - 1].position, Time.deltaTime * 4);
		}
	}
	
	void TouchSlidePage ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			x = Input.mousePosition.x;
			canSilde = true;
		}
		
		if(Input.GetMouseButton(0)) 
		{ 
			// canSilde is cleared after one step, so a long drag turns only one page until the
			// next press.
			if(Input.mousePosition.x > x && canSilde)
			{
				curPage -= 1;
				canSilde = false;
			}
			
			if(Input.mousePosition.x < x && canSilde)
			{
				curPage += 1;
				canSilde = false;
			}
		} 
	}
}
