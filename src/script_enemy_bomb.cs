/*
 * Moves a bomb enemy left or right using the script_enemy state, charging at four times walk speed
 * once the player is within 5 units ahead of it, and explodes when it touches the player. The
 * explosion hides the player and the bomb, spawns explosionEffect and plays soundTrigger if one is
 * set. It also sets exploded, which stops both Update and further trigger handling. The bomb
 * object is not destroyed here.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_enemy_bomb : MonoBehaviour
{
    public GameObject explosionEffect;
    private CharacterController controller;
    private script_enemy self;
    public AudioClip soundTrigger;
    private float soundRate;
    private float soundDelay;
    private bool exploded = false;

    public script_enemy_bomb()
    {
    }

    public virtual void Start()
    {
		self = (script_enemy)GetComponent("script_enemy");			
		controller = (CharacterController)GetComponent(typeof(CharacterController));
    }

    public virtual IEnumerator PlaySound(object soundName, float soundDelay)
    {
		// A sound starts only if none is playing and the time is past soundRate. With a delay of
		// 0, the next sound may start as soon as this one ends.
		if (!audio.isPlaying && (Time.time > soundRate)) {
			soundRate = Time.time + soundDelay;
			audio.clip = (AudioClip)soundName;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
		}
    }

    public virtual void Update()
    {
		if(exploded)	return ;
		self.velocity.y = -5;
		if (self.movingRight) {
			self.velocity.x = self.walkSpeed;		
		} else {
			self.velocity.x = -self.walkSpeed;		
		}
		if (Mathf.Abs(transform.position.x - self.playerGameObject.transform.position.x) < 5 ) {
			if ((self.playerGameObject.transform.position.x > transform.position.x) && self.movingRight) {
				// With walkSpeed 2 and the player ahead within range, the x speed becomes 8, or -8
				// when the bomb faces left.
				self.velocity.x = self.velocity.x * 4 ;
			}else if ((self.playerGameObject.transform.position.x < transform.position.x) && !self.movingRight) {
				self.velocity.x = self.velocity.x * 4 ;
			}
		}
		if ((controller.collisionFlags & CollisionFlags.Above) != 0) {
			self.velocity.y = -self.afterHitForceDown;
		}
		self.velocity.y = self.velocity.y - self.gravity * Time.deltaTime;
        controller.Move(self.velocity * Time.deltaTime);
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (exploded)	return ;
		if ((other.tag == "PlayerBody") || (other.tag == "PlayerHead") || (other.tag == "PlayerFoot")) {
			GameObject playerGameObject = GameObject.FindWithTag ("Player");
			script_player script_player = (script_player)playerGameObject.GetComponent ("script_player");	
			
			if (script_player) {
				exploded = true ;
				if (soundTrigger) {
					StartCoroutine(PlaySound(soundTrigger, 0));
				}
				script_player.disappear();
				Object.Instantiate(explosionEffect, transform.position, transform.rotation);
				renderer.enabled = false;
			} 
		}
    }

    public virtual void Main()
    {
    }
}
