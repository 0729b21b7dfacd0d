/*
 * Shows a Game Center leaderboard for the value saved under "RecordTime_Stage02", signing the
 * local user in first if needed. Start reports that value once when the user is already
 * authenticated. Update ignores input while sign-in is pending. Otherwise a press over the
 * collider arms canLoad, and a matching release either begins authentication or reports the value
 * again and opens the leaderboard.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
public class ButtonOpenLeaderBoard_Stage02 : MonoBehaviour {

	bool canLoad = false;
	Camera rayCamera;
	ButtonTweenColor buttonTweenColor;
	void Start(){
		
		buttonTweenColor = GetComponent<ButtonTweenColor> ();
		
		if (transform.root.GetComponentInChildren<Camera> ()) {
			rayCamera = transform.root.GetComponentInChildren<Camera> ();
		} else {
			rayCamera = Camera.main;
		}
		
		// Unauthenticated is also the enum's default value; setting it here makes the starting
		// state explicit.
		authState = AuthenticState.Unauthenticated;
		if (Social.localUser.authenticated) {
			Social.ReportScore ((long)PlayerPrefs.GetFloat ("RecordTime_Stage02"), "com.BelnoVan.LinkMatching.NumberMode", 
			                    success => {
				Debug.Log (success ? "Reported score successfully" + PlayerPrefs.GetFloat ("RecordTime_Stage02") : "Failed to report score");
			});
		}
	}
	
	enum AuthenticState{
		Unauthenticated,
		WaitForAuthenticated,
		Authenticated
	}
	/// <summary>
	/// Only the Authenticate callback moves this out of WaitForAuthenticated, so input stays
	/// blocked until that callback runs.
	/// </summary>
	AuthenticState authState;
	void Update(){
		if (authState == AuthenticState.WaitForAuthenticated) {
			return;		// Wait
		}
		
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit downHit = new RaycastHit ();
			if (Physics.Raycast (rayCamera.ScreenPointToRay (Input.mousePosition), out downHit)) {
				if(downHit.transform == this.transform){
					canLoad = true;
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			RaycastHit upHit = new RaycastHit ();
			if (Physics.Raycast (rayCamera.ScreenPointToRay (Input.mousePosition), out upHit)) {
				if(upHit.transform == this.transform){
					if(canLoad == true){
						canLoad = false;
						if (!Social.localUser.authenticated) {
							authState = AuthenticState.WaitForAuthenticated;
							// On success the next click takes the else branch. On failure the
							// state returns to Unauthenticated and the next click tries signing in
							// again.
							Social.localUser.Authenticate (success => {
								if (success) {
									authState = AuthenticState.Authenticated;
								} else {
									authState = AuthenticState.Unauthenticated;
								}
							});
						} else {
							if(Social.localUser.authenticated){
								Social.ReportScore ((long)PlayerPrefs.GetFloat ("RecordTime_Stage02"), "com.BelnoVan.LinkMatching.NumberMode", 
								                    success => {
									Debug.Log (success ? "Reported score successfully" + PlayerPrefs.GetFloat ("RecordTime_Stage02") : "Failed to report score");
								});
							}
							GameCenterPlatform.ShowLeaderboardUI ("com.BelnoVan.LinkMatching.NumberMode", TimeScope.AllTime);
						}
					}
				}
			}
		}
	}
}
