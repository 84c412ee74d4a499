/*
 * Sets the player's horizontal velocity to walkSpeed when the player's main, body or head collider
 * enters this trigger while the player is under control and alive. The push is rightward when
 * moveRight is set and leftward otherwise. Only x is changed, so vertical velocity and the
 * player's state stay as they are.
 */
using UnityEngine;

[System.Serializable]
public class script_item_flagBlock : MonoBehaviour
{
    public bool moveRight = true;
	GameObject playerGameObject ;
	script_player script_player ;	

    public script_item_flagBlock()
    {
    }

    public virtual void Start()
    {
		playerGameObject = GameObject.FindWithTag ("Player");
		script_player = (script_player)playerGameObject.GetComponent ("script_player");		
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player" || other.tag == "PlayerBody" || other.tag == "PlayerHead") {
			if (script_player) {
				if (script_player.inControl > 0 && !script_player.isDead) {
					if (moveRight) {
						script_player.velocity.x = script_player.walkSpeed;
					} else {
						script_player.velocity.x = -script_player.walkSpeed ;
					}
				}
			}
		}
    }

    public virtual void Main()
    {
    }
}
