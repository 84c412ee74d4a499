/*
 * Keeps a script_enemy turned toward the player. Within 8 units it steps toward the player only
 * while the player's moveDirection points away from it, and otherwise it stands still. Ceiling
 * push, gravity and the controller move follow each frame.
 */
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class script_enemy_move_Left_Right_WhenFacingPlayer : MonoBehaviour {
	private CharacterController controller;
	private script_enemy self;
	
	private GameObject playerGameObject;
	private script_player script_player;
	
	public void  Start (){
		self = (script_enemy)GetComponent("script_enemy");
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		playerGameObject = GameObject.FindWithTag("Player");
		// Start expects an object tagged Player that carries script_player.
		script_player = (script_player)playerGameObject.GetComponent("script_player");
	}

	public void  Update (){
		// y is reset every frame, so gravity only pulls during this frame.
		self.velocity.y = -5;

		if(playerGameObject.transform.position.x > transform.position.x){
			self.movingRight = true;
			self.faceRight();
		}else{
			self.movingRight = false;
			self.faceLeft();
		}

		// Example: the player is 4 units to the right with moveDirection 1, so the enemy walks
		// right; if the player turns to -1, x drops to 0.
		if(Mathf.Abs(transform.position.x - playerGameObject.transform.position.x) < 8){
			if(playerGameObject.transform.position.x > transform.position.x && script_player.moveDirection == 1)
				self.velocity.x = self.walkSpeed;
			else if(playerGameObject.transform.position.x < transform.position.x && script_player.moveDirection == -1)
				self.velocity.x = -self.walkSpeed;
			else self.velocity.x = 0;
		}else self.velocity.x = 0;

		if ((controller.collisionFlags & CollisionFlags.Above) != 0)
			self.velocity.y = -self.afterHitForceDown;
		
		self.velocity.y = self.velocity.y - (self.gravity * Time.deltaTime);
		
		controller.Move(self.velocity * Time.deltaTime);
	}
}
