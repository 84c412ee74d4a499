using UnityEngine;
using System.Collections;

/// <summary>
/// Moves left at speed units per second and wraps back to startX once x passes below endX. It
/// explodes and kills the player on contact.
/// </summary>
public class script_trap_bullet : MonoBehaviour {
	public GameObject explosionEffect;
	
	/// <summary>
	/// These three fields come from whoever spawns the bullet. With speed at 0 the bullet stays
	/// where it is.
	/// </summary>
	public float speed = 0f; // Set by script that uses the object!
	
	public int startX = 0; // Set by script that uses the object!
	public int endX = 0; // Set by script that uses the object!
	
	private bool exploded = false;
	
	public AudioClip soundTrigger;
	
	private float soundRate=0f;
	private float soundDelay=0f;
	
	private script_trap_properties script_trap_properties;
	public IEnumerator PlaySound(object soundName, float soundDelay)
	{
	    if(!audio.isPlaying && Time.time > soundRate)
	    {
	        soundRate = Time.time + soundDelay;
	        audio.clip = (AudioClip) soundName;
	        audio.Play();
	        yield return new WaitForSeconds(audio.clip.length);
	    }
	}
	
	void Start () {
		script_trap_properties = (script_trap_properties) GetComponent("script_trap_properties");
	}
	
	// Update is called once per frame
	void Update () {
		if(exploded) return;
		
		Vector3 position = transform.position;
		position.x = transform.position.x - (speed * Time.deltaTime);
		transform.position = position;
		// endX and startX are ints, so the wrap compares against whole units and resets x to a
		// whole unit.
		if(transform.position.x < endX)
		{
			position = transform.position;
			position.x = startX;
			transform.position = position;
		}
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		if(exploded) return;
		
		// The sound plays before the script_player check, so a Player-tagged collider without that
		// script still makes a sound but does not explode the bullet.
		if(other.tag == "Player")
		{
			if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
			script_player script_player = (script_player) other.GetComponent("script_player");
			if(script_player)
			{
				// Once exploded is set, later frames and collisions stop here. Only the renderer
				// is hidden, so the object and its collider remain.
				exploded = true;
				StartCoroutine(script_player.dead());
				script_player.disappear();
				Instantiate( explosionEffect, transform.position, transform.rotation );
				transform.renderer.enabled = false;
			}
		}
	}
}
