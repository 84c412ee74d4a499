/*
 * Spawning block: trigger swaps the block's material, clones monster one unit above it and plays
 * the sound. If the clone has a script_enemy, it gets this block's direction, and faceRight is
 * called when that direction is right.
 */
using UnityEngine;
using System.Collections;

public class script_trap_createMonster : MonoBehaviour {
	public Material afterTriggerBlock;
	public AudioClip soundTrigger;
	public Transform monster;
	public bool movingRight;
	
	private float soundRate=0f;
	private float soundDelay=0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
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
	
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Nothing here guards against repeats, so each call spawns another monster.
	/// </summary>
	public void trigger()
	{
		renderer.material = afterTriggerBlock;
		
		// Create the monster
		Transform clone = (Transform) Instantiate( monster, transform.position + new Vector3(0, 1, 0), transform.rotation);
		script_enemy script_enemy = (script_enemy) clone.GetComponent("script_enemy");
		if(script_enemy)
		{
			script_enemy.movingRight = movingRight;
			if(movingRight)
				script_enemy.faceRight();
		}
		
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
	}
}
