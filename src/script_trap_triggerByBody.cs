/*
 * Invisible one-shot trap trigger. Start hides its renderer and caches the trap properties on
 * target and the script_player on the Player-tagged object. When a collider whose parent is tagged
 * Player enters, it sends "trigger" up the hierarchy and destroys itself.
 */
using UnityEngine;

[System.Serializable]

public class script_trap_triggerByBody : MonoBehaviour {

	public GameObject target;
	private bool triggered = false;
	private script_trap_properties script_trap_properties;
	
	private GameObject playerGameObject;
	private script_player script_player;


	// Use this for initialization
	public virtual void Start () {
		renderer.enabled = false;
		script_trap_properties = (script_trap_properties)target.GetComponent("script_trap_properties");
		playerGameObject = GameObject.FindWithTag("Player");
		script_player = (script_player)playerGameObject.GetComponent("script_player");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual void OnTriggerEnter (Collider other) {

		// Destroy takes effect at the end of the frame, so this flag blocks more enter events in
		// the same frame.
		if(triggered) {
			return;
		}

		// The entering collider is a child of the player, so its parent's tag is checked.
		if(other.transform && other.transform.parent && other.transform.parent.tag == "Player")
			if(script_player) {
				SendMessageUpwards("trigger");
				triggered = true;
				Destroy(gameObject);
			} else {
				print ("Trap missed script_trap_properties?");
			}
	}
}
