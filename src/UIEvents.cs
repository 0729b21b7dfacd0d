/*
 * Highlights a button while it is pressed. A press raycasts from this object's Camera, saves the
 * colour of the first SpriteRenderer under the hit object and sets it to the to colour; releasing
 * puts the saved colour back.
 */
using UnityEngine;

public class UIEvents : MonoBehaviour
{
	[System.Serializable]
	public class ButtonColorTween
	{
		/// <summary>
		/// These fields are runtime-only, so only to is shown and saved in the inspector.
		/// </summary>
		[System.NonSerialized]
		public Color from;
		[System.NonSerialized]
		public SpriteRenderer bg;
		public Color to = Color.green;
	}
	
	public ButtonColorTween buttonColorTween;
	
	void Update ()
	{
		RaycastHit hit;
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit))//is ontouch
			{
				buttonColorTween.bg = hit.transform.GetComponentInChildren<SpriteRenderer>();
				if(buttonColorTween.bg)
				{
					buttonColorTween.from = buttonColorTween.bg.color;
					buttonColorTween.bg.color = buttonColorTween.to;
				}
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			// bg stays set after release, so later releases only reapply the same saved colour.
			if(buttonColorTween.bg)
			{
				buttonColorTween.bg.color = buttonColorTween.from;
			}
		}
	}
}
