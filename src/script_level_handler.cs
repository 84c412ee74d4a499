/*
 * Handles input on the level-select screen. After a startup delay, a one-finger horizontal drag
 * scrolls this object between x -31 and 0. A tap that moved under 3 pixels, or a mouse release,
 * raycasts and passes the hit object to btnClicked. btnClicked acts on components: level buttons
 * set script_player.level and load their scene, url buttons open facebookApp, and c_button_iap
 * objects get a "clicked" message.
 */
using UnityEngine;

[System.Serializable]

public class script_level_handler : MonoBehaviour {

	private script_player script_player;
	private float ready = 0.3f;
	private bool leftApp = false;
	private bool faceBookInstalled = true;
	private bool moved = false;
	private float originX;

	// Use this for initialization
	public virtual void Start () {
		// Replaces the 0.3 default, so input is ignored for the first 0.75 seconds.
		ready = 0.75f;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
		if(ready > 0) {
			ready -= Time.deltaTime;
		} else {
			if (Input.touchCount == 1) {
				
				if(Input.GetTouch(0).phase == TouchPhase.Began) {
					// Stores the touch's starting x, so the Ended phase can tell a tap from a
					// drag.
					originX = Input.GetTouch(0).position.x;
				} else if(Input.GetTouch(0).phase == TouchPhase.Moved) {

					if(Mathf.Abs(Input.GetTouch(0).deltaPosition.x) > 1) {
						// Dividing by 30 turns pixels into world units, and the result is clamped
						// to the range -31 to 0; at x -10, a 60-pixel drag moves it to -8.
						float newX = Mathf.Max(Mathf.Min(transform.position.x + ((Input.GetTouch(0).deltaPosition.x) / 30), 0), -31);
						Vector3 pos = transform.position;
						pos.x = newX;
						transform.position = pos;
					}

				}

				if(Input.GetTouch(0).phase == TouchPhase.Ended) {
					// A release 3 or more pixels from the start counts as a drag and ends Update
					// for this frame, so the mouse check below is skipped too.
					if(( Mathf.Abs(Input.GetTouch(0).position.x - originX) ) >= 3) {
						return;
					}
					RaycastHit hit = new RaycastHit();
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);

					if (Physics.Raycast(ray, out hit)) {
						GameObject hitObj = hit.transform.gameObject;	
						btnClicked(hitObj);
					}
					
				} 
			}

			if (Input.GetMouseButtonUp(0)){
				RaycastHit hit = new RaycastHit();
		        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		        
		        if (Physics.Raycast(ray, out hit)) {
					GameObject hitObj = hit.transform.gameObject;
					btnClicked(hitObj);
		        } 
			}
		}
	}



	public virtual void btnClicked(GameObject obj) {

		script_level_button levelButton = (script_level_button)obj.GetComponent("script_level_button");
		
		if(levelButton) {
			// Stores the chosen scene in the static level, which the result screen uses to retry
			// the level and to record it as cleared.
			script_player.level = levelButton.loadScene;
			Application.LoadLevel(levelButton.loadScene);
		}
		
		script_url_button urlButton = (script_url_button)obj.GetComponent("script_url_button");
		if(urlButton) {
						Application.OpenURL(urlButton.facebookApp);
		}

		// The IAP button is found by its component name and reached by SendMessage, with no typed
		// reference to its class.
		Component iapButton = obj.GetComponent("c_button_iap");
		if(iapButton) {
			iapButton.SendMessage("clicked");
		}
	}
	
	public virtual void OpenURL(string link) {
		Application.OpenURL(link);
	}

	public virtual void OnApplicationPause(bool pauseStatus) {
		leftApp = pauseStatus;
	}

}
