/*
 * One-shot trap trigger hit by the player's head. It fires only while the player moves upward,
 * halving that speed before it sends "trigger" up the hierarchy and destroys itself. Unlike the
 * body trigger, its renderer stays visible.
 */
using UnityEngine;

[System.Serializable]

public class script_trap_triggerByHead : MonoBehaviour {

	public GameObject target;
	private bool triggered = false;
	private script_trap_properties script_trap_properties;
	
	private GameObject playerGameObject;
	private script_player script_player;

	// Use this for initialization
	public virtual void Start () {
		script_trap_properties = (script_trap_properties)target.GetComponent("script_trap_properties");
		playerGameObject = GameObject.FindWithTag("Player");
		script_player = (script_player)playerGameObject.GetComponent("script_player");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {

		if(triggered) {
			return;
		}

		if(other.tag == "PlayerHead") {
			// Contact while falling or standing is ignored and the trigger stays armed; an upward
			// speed of 8 drops to 4, cutting the jump short.
			if(script_player.velocity.y > 0) {
				script_player.velocity.y = script_player.velocity.y / 2;
				SendMessageUpwards("trigger");
				triggered = true;
				Destroy(gameObject);
			}
		}
	}
}
