/*
 * Walks a script_enemy in its movingRight direction. On every grounded frame it relaunches the
 * enemy at jumpSpeed scaled randomly by 0.8 to 1.2, so the hops vary in height.
 */
using UnityEngine;
using Random = UnityEngine.Random;

[System.Serializable]
public class script_enemy_move_and_jump : MonoBehaviour {
	private CharacterController controller;
	private script_enemy self;

	public void  Start (){
		self = (script_enemy)GetComponent("script_enemy");
		controller = (CharacterController)GetComponent(typeof(CharacterController));
	}

	public void  Update (){
		if (self.movingRight)
			self.velocity.x = self.walkSpeed;
		else
			self.velocity.x = -self.walkSpeed;

		if (controller.isGrounded)
			self.velocity.y = (self.jumpSpeed * Random.Range(0.8f, 1.2f));

		if ((controller.collisionFlags & CollisionFlags.Above) != 0)
			self.velocity.y = -self.afterHitForceDown;

		// y keeps its value between frames, so gravity builds into a fall until the next landing.
		self.velocity.y = self.velocity.y - (self.gravity * Time.deltaTime);
		
		controller.Move(self.velocity * Time.deltaTime);
	}
}
