/*
 * Spinning black hole trap. A player body part entering it sets caught and removes the player's
 * gravity and control. For two seconds Update then shrinks, spins and pulls the player in, after
 * which it makes the player disappear and die. Start finds the player by tag, replacing any
 * inspector value.
 */
using UnityEngine;

public class script_trap_blackhole : MonoBehaviour {
	public GameObject playerGameObject;
	private script_player script_player;
	private script_trap_properties script_trap_properties;
	
	private bool caught = false;
	private float caughtTimer = 0f;
	
	
	// Use this for initialization
	void Start () {
		script_trap_properties = (script_trap_properties) GetComponent("script_trap_properties");
		
		playerGameObject = GameObject.FindWithTag("Player");
		script_player = (script_player) playerGameObject.GetComponent("script_player");
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.forward * Time.deltaTime * 90);
		if(caught)
		{
			caughtTimer = caughtTimer + Time.deltaTime;
			// The shrink is applied per frame, not per second. At 60 frames per second, the 120
			// frames scale x and y by 0.99^120, about 0.30.
			if(caughtTimer < 2) // Inside the black hole
			{
				// Shrink player model
				Vector3 scale = playerGameObject.transform.localScale;
				scale.x = playerGameObject.transform.localScale.x * 0.99f;
				playerGameObject.transform.localScale = scale;
				scale = playerGameObject.transform.localScale;
				scale.y = playerGameObject.transform.localScale.y * 0.99f;
				playerGameObject.transform.localScale = scale;
				playerGameObject.transform.Rotate(Vector3.forward * Time.deltaTime * 180);
				
				if(Vector3.Distance(transform.position, playerGameObject.transform.position) > 0.5f)
				{
					// Attract player
					Vector3 direction = Vector3.Normalize( transform.position - playerGameObject.transform.position);
					// The normalized direction times deltaTime moves the player one unit per
					// second until it is within 0.5 units.
					playerGameObject.transform.position = playerGameObject.transform.position + (direction * Time.deltaTime);
				}else
				{
					script_player.velocity.x = 0;
					script_player.velocity.y = 0;
				}
			}else // Black hole has dissapeared
			{
				// Kill player
				script_player.disappear();
				// caught is never cleared, so after two seconds these calls repeat every frame.
				StartCoroutine(script_player.dead());
			}
		}
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		// Only the first hit captures the player. The timer restarts at zero when it does.
		if(caught) return;
		
		if(other.tag == "PlayerFoot" || other.tag == "PlayerBody" || other.tag == "PlayerHead")
		{
			if(script_player)
			{
				caught = true;
				script_player.gravity = 0;
				script_player.noControl();
				caughtTimer = 0;
			}
		}
	}
}
