/*
 * Turns touch releases and left-mouse releases into raycasts from the main camera. Whatever object
 * is hit goes to btnClicked, which acts only on objects carrying script_pause_button and chooses
 * resume, restart or home by btn_name.
 */
using UnityEngine;

[System.Serializable]
public class script_pause : MonoBehaviour {
	public GameObject player;
	private script_player script_player;
	
	public void  Start (){
		script_player = (script_player)player.GetComponent("script_player");
	}
	
	public void  Update (){
		//btn click touch
		for (int i=0; i<Input.touchCount; ++i) {
			// Only finished touches count, so a press registers once, on release.
			if (Input.GetTouch(i).phase == TouchPhase.Ended) {
				
				// Construct a ray from the current touch coordinates
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch(i).position);
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast (ray, out hit)) {
					var obj = hit.transform.gameObject;
					btnClicked(obj);
				}
			}
		} 
		//btn click 
		if (Input.GetMouseButtonUp(0)) {
			// Construct a ray from the current touch coordinates
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast (ray, out hit)) {
				var obj = hit.transform.gameObject;
				btnClicked(obj);
			}
		}
	}
	
	public void btnClicked (GameObject obj)
	{
		var script_pause_button = (script_pause_button)obj.GetComponent("script_pause_button");
		if (script_pause_button) {
			// Time scale is restored before every branch, because Pause sets it to 0 and that
			// setting lasts across scene loads.
			Time.timeScale = 1;
			if (script_pause_button.btn_name == "resume")
				script_player.HidePause();
			else if (script_pause_button.btn_name == "restart") {
				var level = script_player.level;
				Application.LoadLevel(level);
			} else if (script_pause_button.btn_name == "home") {
				// These fields are static and outlive the scene load; clearing them makes the next
				// game start at the level's startPoint.
				script_player.win = false;
				script_player.metFirstCheckPoint = false;
				script_player.deadTime = 0;
				Application.LoadLevel("scene_Menu");
			} else
				print("Unimplemented");
		}
		
	}
}
