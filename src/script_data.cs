/*
 * Runs the level result screen from static script_player state. Start moves the continue and menu
 * buttons to the lower screen corners and fills in the death count and message. On a win it swaps
 * the icon material, hides the continue button, spawns win particles and stores the level as
 * cleared in PlayerPrefs. Update raycasts touches and mouse releases against the buttons. Continue
 * loads its scene half a second later through Goto, while menu resets the player statics and loads
 * at once. Space retries the level after a loss.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]

public class script_data : MonoBehaviour {

	public Texture continueTexture;
	public Texture menuTexture;
	private float nativeWidth = 960;
	private float nativeHeight = 640;
	public GUIStyle header1Style;
	public GUIStyle testStyle;
	private Matrix4x4 guiMatrix;
	private Vector3 scale;

	public GameObject icon;
	public Material catTexture;
	public Material graveTexture;
	public GameObject txt_lives;
	public GameObject txt_msg;

	public Transform particle_win;

	// the button gameobjects
	public GameObject btn_continue;
	public GameObject btn_menu;

	public Camera cam; 

	// Use this for initialization
	public virtual void Start () {

		// Both text objects must carry a TextMesh, or the text assignments below fail.
		TextMesh lives = (TextMesh)txt_lives.GetComponent(typeof(TextMesh));
		TextMesh msg = (TextMesh)txt_msg.GetComponent(typeof(TextMesh));

 
		// Set the GameObject in the lower right corner
		btn_continue.transform.position = cam.ScreenToWorldPoint( new Vector3(Screen.width, Screen.height * 0.1f, cam.nearClipPlane + 9));
		// Set the GameObject in the lower left corner
		btn_menu.transform.position = cam.ScreenToWorldPoint( new Vector3(0, Screen.height * 0.1f, cam.nearClipPlane + 9));
 
		if(script_player.win) {
			icon.renderer.material =  graveTexture;

			// Prints the absolute death count, so a deadTime of 3 shows "x 3".
			lives.text = "x " + Mathf.Abs(script_player.deadTime);
			msg.text = "Level Completed!";

			// Both renderer and collider are turned off, so the button is hidden and the raycasts
			// in Update can no longer hit it.
			btn_continue.renderer.enabled = false;
			btn_continue.collider.enabled = false;

			// A y of 1.1 times the screen height puts the particles just above the top edge of the
			// view, from where they can fall into sight.
			Vector3 particlePosition = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height * 1.1f, 0));

			Instantiate(particle_win, particlePosition, transform.rotation);

			// The level's scene name is the key and 1 means cleared; script_level_button reads
			// this value to draw its clear mark.
			PlayerPrefs.SetInt(script_player.level, 1);
			PlayerPrefs.Save();

		} else {
			// After a loss the count follows a literal "x - ", so 3 deaths show "x - 3".
			lives.text = "x - " + script_player.deadTime;
		}


	}
	
	// Update is called once per frame
	public virtual void Update () {

		if (Input.touchCount > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				// Only touches that began this frame count, so a held finger does not fire a
				// button again on later frames.
				if(Input.GetTouch(i).phase == TouchPhase.Began) {
					RaycastHit hit = new RaycastHit();
			        Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
			        
			        if (Physics.Raycast(ray, out hit)) {
						GameObject hitObj = hit.transform.gameObject;
			            
			            script_button_continue continueButton = (script_button_continue)hitObj.GetComponent("script_button_continue");
			            if(continueButton) {
			                // Goto waits 0.5 seconds before loading the continue button's scene.
			                StartCoroutine(Goto (continueButton.loadScene));
			            }
			            
			            script_button_menu menuButton = (script_button_menu)hitObj.GetComponent("script_button_menu");
			            if(menuButton) {
			                // Clears the win, checkpoint and death state before leaving, so the
			                // next run starts with none of it.
			                script_player.win = false;
							script_player.metFirstCheckPoint = false;
							script_player.deadTime = 0;
			                Application.LoadLevel(menuButton.loadScene);
			            }
			        }       
				}	
			}
        }


		// Mouse release goes through the same button checks as a touch.
		if (Input.GetMouseButtonUp(0)){
			RaycastHit hit = new RaycastHit();
	        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
	        
	        if (Physics.Raycast(ray, out hit)) {
				GameObject hitObj = hit.transform.gameObject;
	            
	            script_button_continue continueButton = (script_button_continue)hitObj.GetComponent("script_button_continue");
	            if(continueButton) {
	                StartCoroutine(Goto (continueButton.loadScene));
	            }
	            
	            script_button_menu menuButton = (script_button_menu)hitObj.GetComponent("script_button_menu");
	            if(menuButton) {
	                script_player.win = false;
					script_player.metFirstCheckPoint = false;
					script_player.deadTime = 0;
	                Application.LoadLevel(menuButton.loadScene);
	            }
	        } 
		}

		// Space only acts after a loss and reloads the current level.
		if(!script_player.win && Input.GetKeyDown("space")) {
			Application.LoadLevel(script_player.level);
		}


	}

	public virtual IEnumerator Goto(string s) {
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(s);
	}

	public virtual Matrix4x4 GetGUIMatrix () {
		return this.guiMatrix;
	}
}
