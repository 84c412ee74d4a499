/*
 * Patrols a script_enemy sideways. It fires its beam when the player is within 0.25 units
 * horizontally and less than 6 units below, and it holds still while the beam moves. It applies no
 * gravity; vertical speed changes here only on a ceiling hit.
 */
using UnityEngine;

[System.Serializable]
public class script_ufo : MonoBehaviour {
	public GameObject ufo_light;
	private script_ufo_light script_ufo_light;

	public GameObject playerGameObject;
	private script_player script_player;

	private CharacterController controller;
	private script_enemy self;
	public void  Start (){
		self = (script_enemy)GetComponent("script_enemy");
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		script_ufo_light = (script_ufo_light)ufo_light.GetComponent("script_ufo_light");
		playerGameObject = GameObject.FindWithTag("Player");
		script_player = (script_player)playerGameObject.GetComponent("script_player");
	}
	
	/// <summary>
	/// Example: player 0.1 to the side and 4 below sets off the beam; 7 below does not.
	/// </summary>
	public void  Update (){
		//when player near
		if( Mathf.Abs(playerGameObject.transform.position.x - transform.position.x) < 0.25f && 
		    playerGameObject.transform.position.y < transform.position.y && 
		    transform.position.y - playerGameObject.transform.position.y < 6){
			self.velocity.x = 0;
			// Out() ignores calls while the beam moves, so this can run every frame the player
			// stays below.
			script_ufo_light.Out();
		}else if(script_ufo_light.lightMoving)
			self.velocity.x = 0;
		else
			if (self.movingRight)
			self.velocity.x = self.walkSpeed;
		else
			self.velocity.x = -self.walkSpeed;

		if ((controller.collisionFlags & CollisionFlags.Above) != 0)
			self.velocity.y = -self.afterHitForceDown;
		
		controller.Move(self.velocity * Time.deltaTime);
	}
}
