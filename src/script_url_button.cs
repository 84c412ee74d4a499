using UnityEngine;

[System.Serializable]

public class script_url_button : MonoBehaviour {
	/// <summary>
	/// Opened by the level handler when this button is tapped.
	/// </summary>
	public string facebookApp;
	public string url;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
