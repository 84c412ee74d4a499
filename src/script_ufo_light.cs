/*
 * Animates a beam by its y scale: Out() grows it toward 3, then it shrinks to 0 and stops. A
 * player body part touching the trigger switches the beam to shrinking, zeroes the player's
 * gravity, snaps the player to the beam's x and locks control. While the beam shrinks, a caught
 * player drifts toward the beam's y and loses 1% of scale per frame. At 0 the player is hidden and
 * killed. script_ufo reads lightMoving to halt.
 */
using UnityEngine;

[System.Serializable]
public class script_ufo_light : MonoBehaviour {
	public GameObject playerGameObject;
	private script_player script_player;

	private bool lightOut = false;
	public bool lightMoving = false;

	private bool caught = false; 

	public void  Start (){
		playerGameObject = GameObject.FindWithTag("Player");
		script_player = (script_player)playerGameObject.GetComponent("script_player");
	}

	public void  Update (){
		if(lightMoving){
			if(lightOut){ //<-
				if(transform.localScale.y < 3){
					var scale = transform.localScale;
					// Grows 1.5 per second, so 0 reaches 3 in 2 seconds.
					scale.y = transform.localScale.y + Time.deltaTime * 1.5f;
					transform.localScale = scale;
				}else{
					// At full length the phase turns to shrinking, and lightMoving stays true.
					lightOut = false;
					lightMoving = true;
				}
			}else{ //->
				if(transform.localScale.y > 0){
					var scale = transform.localScale;
					// Shrinks 1 per second, so a full beam retracts in 3 seconds, which is how
					// long a caught player is lifted.
					scale.y = transform.localScale.y - Time.deltaTime;
					transform.localScale = scale;
					if(caught){
						float posY;
						if(transform.position.y > playerGameObject.transform.position.y)
							posY = Time.deltaTime * 2.5f;
						else
							posY = - Time.deltaTime * 2.5f;
						var playerPosition = playerGameObject.transform.position;
						playerPosition.y = playerGameObject.transform.position.y + posY;
						playerGameObject.transform.position = playerPosition;
						var playerScale = playerGameObject.transform.localScale;
						// The 0.99 factor applies each frame: at 60 fps for 3 seconds the player
						// ends near 0.16 of its size.
						playerScale.x = playerGameObject.transform.localScale.x * 0.99f;
						playerGameObject.transform.localScale = playerScale;
						playerScale = playerGameObject.transform.localScale;
						playerScale.y = playerGameObject.transform.localScale.y * 0.99f;
						playerGameObject.transform.localScale = playerScale;
					}
				}else{
					if(caught){
						// Once the beam is gone, a caught player is hidden, stopped and sent into
						// dead().
						script_player.disappear();
						script_player.velocity.x = 0;
						script_player.velocity.y = 0;
						StartCoroutine(script_player.dead());
					}
					lightMoving = false;
				}
			}

		}
	}

	public void In(){
		lightOut = false;
		lightMoving = true;
	}	

	public void Out(){
		// Ignored while a cycle runs or after a catch, so repeated calls cannot restart the beam.
		if(lightMoving || caught)
			return;
		lightOut = true;
		lightMoving = true;
	}

	public void OnTriggerEnter (Collider other){
		// caught is only ever set true, so each beam catches once.
		if(caught)return;

		if(other.tag == "PlayerFoot" || other.tag == "PlayerBody" || other.tag == "PlayerHead"){
			In();
			if(script_player){
				// Zero gravity keeps script_player from pulling the player down while this script
				// moves them.
				script_player.gravity = 0;
				caught = true;
				var playerPosition = playerGameObject.transform.position;
				playerPosition.x = transform.position.x;
				playerGameObject.transform.position = playerPosition;
				script_player.noControl();
			}
		}
	}
}
