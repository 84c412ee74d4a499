/*
 * Eases the camera toward its targets each frame. SmoothDamp moves x toward cameraTarget, and
 * moves y toward the player's height capped at Screen.height/2 and then raised to at least
 * mapMinY. The fixed cameraHeight applies only when y following is off. velocity carries
 * SmoothDamp's per-axis speed from one frame to the next.
 */
using UnityEngine;

[System.Serializable]
public class script_CameraSmoothFollow : MonoBehaviour {
	public GameObject cameraTarget;
	public GameObject player;
	private script_player script_player;
	public int mapMinY;

	public float smoothTime = 0.1f;
	public bool cameraFollowX = true;//character pos x
	public bool cameraFollowY = true;//character pos y
	public bool cameraFollowHeight = false;//char pos
	public float cameraHeight = 2.5f;
	public Vector2 velocity;
	
	public void  Start (){
		script_player = (script_player)player.GetComponent("script_player");

		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	public void  Update (){
		//x
		if(cameraFollowX){
			var posX = Mathf.SmoothDamp(transform.position.x , cameraTarget.transform.position.x , ref velocity.x , smoothTime);
			var position = transform.position;
			position.x = posX;
			transform.position = position;
		}
		//y
		if(cameraFollowY){
			// Example: with player y 30 and Screen.height 600 the cap is 300, so y stays 30 unless
			// mapMinY is higher.
			var y = Mathf.Min(player.transform.position.y, Screen.height/2);
			y = Mathf.Max(y, mapMinY);
			var posY = Mathf.SmoothDamp(transform.position.y , y , ref velocity.y , smoothTime);
			var position = transform.position;
			position.y = posY;
			transform.position = position;
		}
		//height
		if(!cameraFollowY && cameraFollowHeight){
			var posHeight = cameraHeight;
			var position = transform.camera.transform.position;
			position.y = posHeight;
			transform.camera.transform.position = position;
		}
	}
}
