using UnityEngine;

[System.Serializable]

public class script_button_continue : MonoBehaviour {
	public string loadScene;
	
	// Use this for initialization
	public virtual void Start () {
		// Continue reloads the level the player last played.
		loadScene = script_player.level;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
