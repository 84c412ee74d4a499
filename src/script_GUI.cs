/*
 * Lays out a menu's GUI objects once at startup, relative to the camera's view. Start puts the
 * title at the top-right screen corner, fb near the top-left and the bottom border at the
 * bottom-left. It then places the bottom icons left to right, using the border's x scale as the
 * gap. The top icons form a second row that starts at the first bottom icon's x. Start needs
 * bottomIcons to hold at least one element.
 */
using UnityEngine;

[System.Serializable]

public class script_GUI : MonoBehaviour {

	public Camera cam;
	public GameObject bottomBorder;
	public GameObject title;
	public GameObject fb;
	public GameObject[] topIcons;
	public GameObject[] bottomIcons;
	public float padding;

	// Use this for initialization
	public virtual void Start () {

		// The z value places each object a fixed distance in front of the near clip plane, so
		// ScreenToWorldPoint gives a visible world point.
		this.title.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, cam.nearClipPlane + 9));
		this.fb.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.height * 0.05f, Screen.height * 0.95f, cam.nearClipPlane + 8));
		bottomBorder.transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, cam.nearClipPlane + 9));
		padding = bottomBorder.transform.localScale.x;
		// Each icon's localScale is treated as its world size, so this puts the first icon's
		// centre half its width left of x 0.
		float currentX = (- bottomIcons [0].transform.localScale.x / 2);

		for(var i = 0; i < bottomIcons.Length; i++) {

			Vector3 position = bottomIcons[i].transform.position;
			position.x = currentX;
			bottomIcons[i].transform.position = position;
			
			// Steps on by the icon's width plus padding; with widths 2 and padding 1 the centres
			// come out at -1, 2, 5.
			currentX = currentX + bottomIcons[i].transform.localScale.x + padding;

			position = bottomIcons[i].transform.position;
			// Sets the icon half its height above the border's y, plus a quarter of the padding,
			// so it rests just above the border.
			position.y = bottomBorder.transform.position.y + (bottomIcons[i].transform.localScale.y / 2) + (padding / 4);
			bottomIcons[i].transform.position = position;
			
		}

		currentX = bottomIcons[0].transform.position.x;
		
		for(var i = 0; i < topIcons.Length; i++) {
			
			Vector3 position = topIcons[i].transform.position;
			position.x = currentX;
			topIcons[i].transform.position = position;
			
			currentX = currentX + topIcons[i].transform.localScale.x + padding;

			position = topIcons[i].transform.position;
			// The top row sits higher, at 1.3 times the icon height plus a full padding above the
			// border.
			position.y = bottomBorder.transform.position.y + (topIcons[i].transform.localScale.y  * 1.3f) + (padding);
			topIcons[i].transform.position = position;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
