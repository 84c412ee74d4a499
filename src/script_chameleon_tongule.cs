/*
 * Animates the chameleon's tongue by growing and shrinking its x scale, and pulls in the player if
 * the tongue touches them. Out starts extension, and Update grows the scale to 2 and then switches
 * to retraction down to 0. A trigger hit switches to retraction at once and marks the player
 * caught. While the player is caught, retraction drags and shrinks them toward the tongue, and at
 * zero scale the player is hidden, stopped and given the death coroutine.
 */
using UnityEngine;

[System.Serializable]
public class script_chameleon_tongule : MonoBehaviour
{
	public GameObject playerGameObject ;
	script_player script_player ;
	bool tonguleOut;
	public bool tonguleMoving ;
	bool caught ;

    public script_chameleon_tongule()
    {
    }

    public virtual void Start()
    {
		playerGameObject = GameObject.FindWithTag ("Player");
		script_player = (script_player)playerGameObject.GetComponent ("script_player");	
    }

    public virtual void Update()
    {
		if (tonguleMoving) {
			if (tonguleOut) {
				// Scale changes by one unit per second, so a full extension from 0 to 2 takes
				// about two seconds, and so does retraction.
				if (transform.localScale.x < 2) {
					transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime, transform.localScale.y, transform.localScale.z);
				} else {
					tonguleOut = false ;
					tonguleMoving = true;
				}
			} else {
				if (transform.localScale.x > 0) {
					transform.localScale = new Vector3(transform.localScale.x - Time.deltaTime, transform.localScale.y, transform.localScale.z);
					if (caught) {
						float step ;
						if (transform.position.x > playerGameObject.transform.position.x) {
							step = Time.deltaTime * 2.5f;
						} else {
							step = -Time.deltaTime * 2.5f;
						}
						playerGameObject.transform.position = new Vector3(playerGameObject.transform.position.x + step, playerGameObject.transform.position.y, playerGameObject.transform.position.z);
						// Each retracting frame scales the player's x and y by 0.99 and moves them
						// 2.5 units per second toward the tongue's x.
						playerGameObject.transform.localScale = new Vector3(playerGameObject.transform.localScale.x * 0.99f, playerGameObject.transform.localScale.y, playerGameObject.transform.localScale.z) ;
						playerGameObject.transform.localScale = new Vector3(playerGameObject.transform.localScale.x, playerGameObject.transform.localScale.y * 0.99f, playerGameObject.transform.localScale.z) ;
					}
				} else {
					if (caught) {
						this.script_player.disappear();
						this.script_player.velocity.x = 0 ;
						this.script_player.velocity.y = 0 ;
						StartCoroutine(this.script_player.dead ());
					}
					tonguleMoving = false ;
				}
			}
		}
    }

    public virtual void In()
    {
		tonguleOut = false ;
		tonguleMoving = true ;
    }

    public virtual void Out()
    {
		// Out returns at once while the tongue is moving or once the player has been caught, so a
		// tongue that has caught the player cannot be shot again.
		if (tonguleMoving || caught) return ;
		tonguleOut = true ;
		tonguleMoving = true ;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (caught) return ;
		if ((other.tag == "PlayerFoot") || (other.tag == "PlayerBody") || (other.tag == "PlayerHead")) {
			In();
			if (this.script_player) {
				caught = true;
				this.script_player.noControl();
			}
		}
    }

    public virtual void Main()
    {
    }
}
