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

		// Anchors the title at the top-right corner of the screen, at a depth of 9 in front of the
		// near plane.
		this.title.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, cam.nearClipPlane + 9));
		this.fb.transform.position = cam.ScreenToWorldPoint(new Vector3(Screen.height * 0.05f, Screen.height * 0.95f, cam.nearClipPlane + 8));
		bottomBorder.transform.position = cam.ScreenToWorldPoint(new Vector3(0, 0, cam.nearClipPlane + 9));
		// The border's x scale is reused as the gap between icons.
		padding = bottomBorder.transform.localScale.x;
		// Starts half an icon to the left of zero, so the first icon's centre sits at that point.
		float currentX = (- bottomIcons [0].transform.localScale.x / 2);

		for(var i = 0; i < bottomIcons.Length; i++) {

			float b = currentX;
			Vector3 c = bottomIcons[i].transform.position;
			c.x = b;
			bottomIcons[i].transform.position = c;
			
			currentX = currentX + bottomIcons[i].transform.localScale.x + padding;

			float a = bottomBorder.transform.position.y + (bottomIcons[i].transform.localScale.y / 2) + (padding / 4);
			Vector3 cb = bottomIcons[i].transform.position;
			cb.y = a;
			bottomIcons[i].transform.position = cb;
			
		}

		// The top row starts at the same x as the bottom row's first icon.
		currentX = bottomIcons[0].transform.position.x;
		
		for(var y = 0; y < topIcons.Length; y++) {
			
			float br = currentX;
			Vector3 cd = topIcons[y].transform.position;
			cd.x = br;
			topIcons[y].transform.position = cd;
			
			currentX = currentX + topIcons[y].transform.localScale.x + padding;

			// The top row sits higher, at 1.3 times its icon height plus the padding above the
			// border.
			float ar = bottomBorder.transform.position.y + (topIcons[y].transform.localScale.y  * 1.3f) + (padding);
			Vector3 cbr = topIcons[y].transform.position;
			cbr.y = ar;
			topIcons[y].transform.position = cbr;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
