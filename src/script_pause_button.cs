using UnityEngine;

[System.Serializable]
public class script_pause_button : MonoBehaviour {
	/// <summary>
	/// btn_name must be resume, restart or home for btnClicked to act on it.
	/// </summary>
	public string btn_name; //name of btn <-
	
	// Use this for initialization
	public void  Start (){
	}
	
	// Update is called once per frame
	public void  Update (){
		
	}
}
