using UnityEngine;
using Vectrosity;

public class LoadLevelOnTimeOver : MonoBehaviour {
    private Player player;
    public string levelName;//目标场景名称

	// Use this for initialization
	void Start () {
        // Player must sit on this same GameObject.
        player = GetComponent<Player>();
	}
	
	// Update is called once per frame
	void Update () {
        // Uses <= so a timer that jumps past zero still ends the level.
        if (player.timer <= 0) {
            Debug.Log("游戏结束！");
            PlayerPrefs.SetFloat("FinalScore", player.score);
            PlayerPrefs.SetString("NextLevel", levelName);
            Application.LoadLevel("LoadingScene");
        }
    }
}
