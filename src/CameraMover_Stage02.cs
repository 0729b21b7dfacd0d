/*
 * Lets the player drag the main camera within a box around its starting position. A press records
 * what is under the pointer in hit, preferring anything the UI camera's ray hits. Only while that
 * recorded object is this transform does drag input move the target position, which is clamped
 * around startPos. Every frame the camera eases toward that target.
 */
using UnityEngine;

public class CameraMover_Stage02: MonoBehaviour
{
	public float moveSpeed = 1f;
	
	public float xClamp = 1f;
	public float yClamp = 0.2f;
	
	Transform tsm;
	Transform cameraTsm;
	RaycastHit hit;
	Vector3 moveToPos;
	Vector3 startPos;
	
	public Camera uiCamera;
	Camera mainCamera;
	
	bool canLoad;
	
	void Awake ()
	{
		tsm = transform;
		mainCamera = Camera.main;
		cameraTsm = mainCamera.transform;
		startPos = cameraTsm.position;
		moveToPos = cameraTsm.position;
	}
	
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hit);
					
			if(Physics.Raycast(uiCamera.ScreenPointToRay(Input.mousePosition)))//is ontouch
			{
				// This overwrites the main camera's result, so UI objects win over scene objects
				// behind them.
				Physics.Raycast(uiCamera.ScreenPointToRay(Input.mousePosition), out hit);
			}
			
			// Restarting the target from the camera's current position stops any leftover easing
			// from the previous drag.
			moveToPos = cameraTsm.position;
		}
		
		if((Input.GetMouseButton(0)) && (hit.transform == tsm))
		{
			float xSpeed = Input.GetAxis("Mouse X");
			float ySpeed = Input.GetAxis("Mouse Y");
			
			//for mobile
			if (Input.touchCount > 0)
			{
				// Touch delta is in pixels, so it is scaled down by 10 before use.
				xSpeed = Input.touches[0].deltaPosition.x;
				ySpeed = Input.touches[0].deltaPosition.y;
				
				xSpeed *= 0.1f;
				ySpeed *= 0.1f;
			}

			// The values are negated, so the view moves against the drag. For example, Mouse X of
			// 0.5 with moveSpeed 1 shifts the target 0.5 to the left.
			Vector3 diff = new Vector3(-xSpeed * moveSpeed, -ySpeed * moveSpeed, 0);
			moveToPos += diff;
			
			//clamp the camera pos
			moveToPos.x = Mathf.Clamp(moveToPos.x, startPos.x - xClamp, startPos.x + xClamp);
			// With startPos.y at 0 and yClamp 0.2, the target y stays within -0.2 to 0.2.
			moveToPos.y = Mathf.Clamp(moveToPos.y, startPos.y - yClamp, startPos.y + yClamp);
		}
		
		cameraTsm.position = Vector3.Lerp(cameraTsm.position, moveToPos, Time.deltaTime * 8);
	}
}
