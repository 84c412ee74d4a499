/*
 * Drives a chameleon enemy built on the script_enemy component. Each frame it either shoots its
 * tongue at a player standing close in front of it or walks. Then it applies gravity and moves
 * through the CharacterController. It shares velocity and facing with script_enemy, and it reads
 * tonguleMoving from the tongue's script so it holds still while the tongue is out or retracting.
 */
using UnityEngine;

[System.Serializable]
public class script_chameleon : MonoBehaviour
{
	public GameObject tongule ;
	script_chameleon_tongule script_tongule ;
    public GameObject playerGameObject;
	script_player script_player ;
    private CharacterController controller;
    private script_enemy self;

    public script_chameleon()
    {
    }

    public virtual void Start()
    {
		self = (script_enemy)GetComponent("script_enemy");	
		controller = (CharacterController)GetComponent(typeof(CharacterController));
		script_tongule = (script_chameleon_tongule)tongule.GetComponent ("script_chameleon_tongule");
		playerGameObject = GameObject.FindWithTag ("Player");
		script_player = (script_player)playerGameObject.GetComponent ("script_player");	
    }

    public virtual void Update()
    {
		self.velocity.y = -5;
		bool shootingTongule = false;
		// The player counts as in range when under 4 units away horizontally, within 1 unit
		// vertically and on the side the chameleon faces.
		if (Mathf.Abs(playerGameObject.transform.position.x - transform.position.x) < 4) {
			if (Mathf.Abs(playerGameObject.transform.position.y - transform.position.y) <= 1) {
				if ((!self.movingRight) && playerGameObject.transform.position.x < transform.position.x
					|| self.movingRight && (playerGameObject.transform.position.x > transform.position.x)) {
					self.velocity.x = 0;
					script_tongule.Out ();
					shootingTongule = true;
				}
			}
		}
		if (!shootingTongule) {
			if (script_tongule.tonguleMoving) {
				self.velocity.x = 0;
			} else if (self.movingRight) {
        		self.velocity.x = self.walkSpeed;
			} else {
        		self.velocity.x = -self.walkSpeed;
			}
		}
				
		// Bumping a ceiling replaces the upward speed with a downward push before gravity is
		// applied.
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
