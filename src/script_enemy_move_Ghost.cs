/*
 * Makes a ghost enemy float toward the player without gravity. Each frame it faces the player.
 * Within 8 units horizontally, it moves toward them only when script_player.moveDirection is 1
 * with the player to its right, or -1 with the player to its left. Otherwise it holds still.
 * Nothing moves once the player is dead.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy_move_Ghost : MonoBehaviour
{
    private CharacterController controller;
    private script_enemy self;
	GameObject playerGameObject ;
	script_player script_player ;

    public script_enemy_move_Ghost()
    {
    }

    public virtual void Start()
    {
		self = (script_enemy)GetComponent("script_enemy");	
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		playerGameObject = GameObject.FindWithTag ("Player");
		script_player = (script_player)playerGameObject.GetComponent ("script_player");	
    }

    public virtual void Update()
    {
		self.velocity.y = 0 ;
		// Returning here skips the Move call, so the ghost stops in place after the player dies.
		if (script_player.isDead)	return ;
		if (playerGameObject.transform.position.x >= transform.position.x) {
			self.movingRight = true;
			self.faceRight();
		} else {
			self.movingRight = false;
			self.faceLeft();
		}
		if (Mathf.Abs(transform.position.x - playerGameObject.transform.position.x) < 8) {
			if ((playerGameObject.transform.position.x >= transform.position.x) && ((script_player.moveDirection == 1))) {
				// Capping x speed by the remaining gap keeps the ghost from passing the player
				// within one second of travel. For example, walkSpeed 2 and a gap of 0.5 give a
				// speed of 0.5.
				self.velocity.x = Mathf.Min(self.walkSpeed, playerGameObject.transform.position.x - transform.position.x) ;
				if (playerGameObject.transform.position.y > transform.position.y) {
					// Vertical speed is a fixed twice walkSpeed, up or down toward the player's
					// height, and is not capped by the gap.
					self.velocity.y = self.walkSpeed * 2 ;
				}else{
					self.velocity.y = -self.walkSpeed * 2 ;
				}
			} else if ((playerGameObject.transform.position.x <= transform.position.x) && ((script_player.moveDirection == -1))) {
				self.velocity.x = -Mathf.Min(self.walkSpeed, transform.position.x - playerGameObject.transform.position.x) ;
				if (playerGameObject.transform.position.y > transform.position.y) {
					self.velocity.y = self.walkSpeed * 2 ;
				}else{
					self.velocity.y = -self.walkSpeed * 2 ;
				}
			} else {
				self.velocity.x = 0 ;
				self.velocity.y = 0 ;
			}
		} else {
			self.velocity.x = 0 ;
			self.velocity.y = 0 ;
		}
       	controller.Move(self.velocity * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
