/*
 * Makes an enemy hop repeatedly. jumpTimer counts down each frame, and once it is at or below zero
 * while the enemy is grounded, the enemy jumps with jumpSpeed scaled by a random factor from 0.5
 * to 1.2. The timer then restarts at jumpCoolDown. Horizontal velocity is left as script_enemy
 * holds it.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy_jump_continue : MonoBehaviour
{
    private CharacterController controller;
    private script_enemy self;

    public script_enemy_jump_continue()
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
		if (controller.isGrounded && (self.jumpTimer <= 0)) {
			self.velocity.y = self.jumpSpeed * Random.Range(0.5f, 1.2f) ;
			self.jumpTimer = self.jumpCoolDown ;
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
