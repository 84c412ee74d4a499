/*
 * Hidden block that reveals itself and releases a monster. trigger moves the block to z 1, shows
 * it with afterTriggerBlock and spawns a clone of monster above it, passing on movingRight. It
 * then plays the sound and makes the collider solid. Nothing guards repeats, so each call spawns
 * another clone.
 */
using UnityEngine;
using System.Collections;

public class script_trap_hiddenCreateMonster : MonoBehaviour {
	public Material afterTriggerBlock;
	public AudioClip soundTrigger;
	public Transform monster;
	public bool movingRight;
	
	private float soundRate=0f;
	private float soundDelay=0f;
	
	private bool triggered = false;
	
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
	
	
	// Use this for initialization
	void Start () {
		script_trap_properties = (script_trap_properties) GetComponent("script_trap_properties");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void trigger()
	{
		Vector3 position = transform.position;
		position.z=1;
		transform.position = position;
		renderer.enabled=true;
		renderer.material = afterTriggerBlock;
		
		// Create the monster
		// The monster spawns after the block has moved to z 1, so it spawns at z 2.
		Transform clone = (Transform) Instantiate( monster, transform.position + new Vector3(0, 1.5f, 0), transform.rotation);
		script_enemy script_enemy = (script_enemy) clone.GetComponent("script_enemy");
		if(script_enemy)
		{
			script_enemy.movingRight = movingRight;
			// faceRight runs only for right-moving clones; otherwise the prefab's facing is kept.
			if(movingRight)
				script_enemy.faceRight();
		}
		
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
		
		// This comes last, so the block turns solid only after the clone exists above it.
		collider.isTrigger = false;
	}
}
