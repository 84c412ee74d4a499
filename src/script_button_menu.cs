using UnityEngine;

[System.Serializable]

public class script_button_menu : MonoBehaviour {
	/// <summary>
	/// Scene loaded when the menu button is tapped.
	/// </summary>
	public string loadScene = "scene_Menu";

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
