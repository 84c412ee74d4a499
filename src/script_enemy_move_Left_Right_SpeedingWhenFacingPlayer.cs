/*
 * Walks a script_enemy at walkSpeed in its movingRight direction. Speed is quadrupled when the
 * player is within 5 units and ahead of it. Each frame then applies a ceiling push, gravity and a
 * CharacterController move.
 */
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class script_enemy_move_Left_Right_SpeedingWhenFacingPlayer : MonoBehaviour {
	private CharacterController controller;
	private script_enemy self;
	
	public void  Start (){
		self = (script_enemy)GetComponent("script_enemy");
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}
	
	public void  Update (){
		// y restarts at -5 every frame, so gravity never builds up across frames.
		self.velocity.y = -5;
		if (self.movingRight)
			self.velocity.x = self.walkSpeed;
		else
			self.velocity.x = -self.walkSpeed;
		
		// Example: walkSpeed 2 moving right with the player 3 units to the right gives x speed 8;
		// a player behind keeps 2.
		if(Mathf.Abs(transform.position.x - self.playerGameObject.transform.position.x) < 5){
			if(self.playerGameObject.transform.position.x > transform.position.x && self.movingRight)
				self.velocity.x = self.velocity.x * 4;
			else if(self.playerGameObject.transform.position.x < transform.position.x && !self.movingRight)
				self.velocity.x = self.velocity.x * 4;
		}
		
		
		if ((controller.collisionFlags & CollisionFlags.Above) != 0)
			self.velocity.y = -self.afterHitForceDown;
		
		self.velocity.y = self.velocity.y - (self.gravity * Time.deltaTime);
		
		controller.Move(self.velocity * Time.deltaTime);
	}
}
