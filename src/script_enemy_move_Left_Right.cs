/*
 * Walks an enemy at walkSpeed in the direction movingRight gives, with a fixed downward push plus
 * gravity, and moves it through its CharacterController each frame.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy_move_Left_Right : MonoBehaviour
{
    private CharacterController controller;
    private script_enemy self;

    public script_enemy_move_Left_Right()
    {
    }

    public virtual void Start()
    {
		self = (script_enemy)GetComponent("script_enemy");	
		controller = (CharacterController)GetComponent(typeof(CharacterController));
    }

    public virtual void Update()
    {
		// Resetting y to -5 every frame keeps gravity from accumulating, so the fall speed is -5
		// minus gravity times the frame time.
		self.velocity.y = -5;
		if (self.movingRight) {
			self.velocity.x = self.walkSpeed;		
		} else {
			self.velocity.x = -self.walkSpeed;		
		}
		// Testing the Above bit catches a ceiling hit even when a side hit comes with it.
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
