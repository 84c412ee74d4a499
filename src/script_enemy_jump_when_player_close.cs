/*
 * Walks an enemy in its facing direction and makes it jump when the player is within 3 units
 * horizontally, the enemy is grounded and jumpTimer has run down to zero, after which the timer
 * restarts at jumpCoolDown.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy_jump_when_player_close : MonoBehaviour
{
    private CharacterController controller;
    private script_enemy self;

    public script_enemy_jump_when_player_close()
    {
    }

    public virtual void Start()
    {
		self = (script_enemy)GetComponent("script_enemy");	
		controller = (CharacterController)GetComponent(typeof(CharacterController));
    }

    public virtual void Update()
    {
		self.jumpTimer = self.jumpTimer - Time.deltaTime ;
		if (self.movingRight) {
			self.velocity.x = self.walkSpeed;		
		} else {
			self.velocity.x = -self.walkSpeed;		
		}
		if (controller.isGrounded) {
			// Clearing y on the ground stops gravity from building up across grounded frames.
			self.velocity.y = 0;
		}
		if ((Mathf.Abs(self.playerGameObject.transform.position.x - transform.position.x) < 3) 
			&& (self.jumpTimer <= 0) && controller.isGrounded) {
			self.velocity.y = self.jumpSpeed ;
			self.jumpTimer = self.jumpCoolDown ;
		}
		if (!controller.isGrounded) {
			// In the air, horizontal speed is halved, so walkSpeed 2 becomes 1 while jumping.
			self.velocity.x = self.velocity.x / 2 ;
		}
		if ((controller.collisionFlags & CollisionFlags.Above) != 0) {
			self.velocity.y = -self.afterHitForceDown;
		}
		self.velocity.y = self.velocity.y - self.gravity * Time.deltaTime;
        controller.Move(self.velocity * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
