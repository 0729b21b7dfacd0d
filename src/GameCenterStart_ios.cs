/*
 * Authenticates the local social user on Start and logs whether authentication succeeded.
 */
using UnityEngine;

public class GameCenterStart_ios : MonoBehaviour
{
    void Start()
    {
        Social.localUser.Authenticate((success) =>
        {
            Debug.Log(success ? "Authenticate successful" : "Failed to authenticate");
        });
    }
}
