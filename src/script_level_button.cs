/*
 * Marks a level-select button as cleared. At Start, if PlayerPrefs holds 1 under either scene key,
 * it spawns img_clear one unit nearer the camera and parents it to the button.
 */
using UnityEngine;

[System.Serializable]

public class script_level_button : MonoBehaviour {
	
	public string loadScene;
	public string loadScene_IOS_OLD;

	public Transform img_clear;

	// Use this for initialization
	public virtual void Start () {

		// GetInt returns 0 for a missing key, so a level never cleared gets no mark.
		int ios1stats = PlayerPrefs.GetInt(loadScene);       
		int ios2stats = PlayerPrefs.GetInt(loadScene_IOS_OLD);       

		if(ios1stats == 1 || ios2stats == 1) {

			Transform clearMark = (Transform)Instantiate(img_clear, transform.position - new Vector3(0,0,1), transform.rotation);
			clearMark.parent = gameObject.transform;
		}
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
