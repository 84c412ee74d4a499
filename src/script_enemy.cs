/*
 * Holds the shared state of an enemy (speeds, gravity, facing, velocity and kill options) that
 * separate movement scripts on the same object read and write, and handles contact with the
 * player. Start finds the player, shrinks the enemy to 85 percent, sets the facing and turns off
 * collisions between objects on the enemy's layer. Facing is shown by the sign of the x scale,
 * with negative meaning right.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy : MonoBehaviour
{
    public float walkSpeed = 2.0f;
    public float jumpSpeed;
    public float jumpCoolDown;
    public float jumpTimer;
    public float gravity = 30.0f;
    public bool movingRight;
    public bool willKillByPlayer = true;
    public bool willKillByWater = true;
	public bool willFallOutOfWorld = true;
    public Vector3 velocity = Vector3.zero;
    public float afterHitForceDown = 2;
    public GameObject playerGameObject;
	script_player script_player ;
	
	public virtual script_player getScriptPlayer()
	{
		return this.script_player;
	}
	
    public virtual void Start()
    {
		playerGameObject = GameObject.FindWithTag ("Player");
		script_player = (script_player)playerGameObject.GetComponent ("script_player");	
		
		float toLocalScaleX = transform.localScale.x * 0.85f ;
		float toLocalScaleY = transform.localScale.y * 0.85f ;
		transform.localScale = new Vector3(toLocalScaleX,toLocalScaleY,transform.localScale.z) ;
		
		if (movingRight) {
			faceRight();
		}
		
		// Objects on this layer no longer collide with each other, so enemies pass through one
		// another.
		Physics.IgnoreLayerCollision (gameObject.layer, gameObject.layer);
    }

    public virtual void Update()
    {
		// Pins z to 1 each frame so that movement from the other scripts leaves the enemy on that
		// plane.
		transform.position = new Vector3(transform.position.x,transform.position.y,1) ;
    }

    public virtual void changeDirection()
    {
		if (movingRight) {
			movingRight = false;
			faceLeft ();
		} else {
			movingRight = true;	
			faceRight ();
		}
    }

    public virtual void faceRight()
    {
		transform.localScale = new Vector3 (-Mathf.Abs (transform.localScale.x), transform.localScale.y, transform.localScale.z);
    }

    public virtual void faceLeft()
    {
		transform.localScale = new Vector3 (Mathf.Abs (transform.localScale.x), transform.localScale.y, transform.localScale.z);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		// A foot contact bounces the player and kills the enemy when willKillByPlayer is set, and
		// otherwise kills the player. Body or head contact kills the player.
		if (other.tag == "PlayerFoot") {
			if (!this.script_player.isDead) {
				if (willKillByPlayer) {
					this.script_player.jump();
					dead();
				} else {
					StartCoroutine(this.script_player.dead());
				}
			}
		} else if ((other.tag == "PlayerBody") || (other.tag == "PlayerHead")) {
			if (this.script_player) {
				StartCoroutine(this.script_player.dead());
			}
		}
    }

    public virtual void dead()
    {
		Destroy (gameObject);
    }

    public virtual void Main()
    {
    }
}
