/*
 * After trigger, the object rises at speed units per second (500 by default) each frame. Any
 * entering collider whose parent is tagged Player kills that player.
 */
using UnityEngine;

public class script_trap_flyOutSquid : MonoBehaviour {
	public float speed=500;
	
	private Vector3 velocity = Vector3.zero;
	
	private bool triggered = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(triggered)
		{
			Vector3 position = transform.position;
			position.y = transform.position.y + speed * Time.deltaTime;
			transform.position = position;
		}
	}
	
	public void trigger()
	{
		triggered = true;
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		// The tag check is on the parent, and script_player is fetched from the parent as well.
		if(other.transform.parent.tag == "Player")
		{
			script_player script_player = (script_player) other.transform.parent.GetComponent("script_player");
			
			if(script_player) StartCoroutine(script_player.dead());
		}
	}
}
