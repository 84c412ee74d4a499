/*
 * Kill volume at the world's edge. A player entering starts its dead coroutine, an enemy dies only
 * if willFallOutOfWorld is set, and snowballs pass through.
 */
using UnityEngine;

[System.Serializable]

public class script_world : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void OnTriggerEnter (Collider other) {
		if(other.tag == "Player") {
			script_player script = (script_player)other.GetComponent("script_player");
			
			if(script) {
				StartCoroutine(script.dead());
			}
		} else if(other.tag == "Enemy") {
			script_enemy script = (script_enemy)other.GetComponent("script_enemy");
			
			if(script) {
				if(script.willFallOutOfWorld) {
					script.dead();
				}
			} else {
				print ("An Enemy did not implement script Enemy!!");
			}
		} else if(other.tag == "SnowBall") {
			return;
		} else {
			// Any other object that enters, with a different tag, is destroyed.
			Destroy(other.gameObject);
		}
	}
}
