/*
 * Falling ceiling trap. Start gives every block the shared material. trigger plays the sound and
 * activates the kill block linked to each ceiling piece, then sets triggered so that Update moves
 * all blocks down together. disable stops the fall.
 */
using UnityEngine;
using System.Collections;

public class script_trap_fallingCeil : MonoBehaviour {
	public GameObject[] fallingCeil;
	public int fallingSpeed;
	
	public Material material;
	
	public AudioClip soundTrigger;
	
	private float soundRate=0f;
	private float soundDelay=0f;
	
	
	private bool triggered = false;
	
	private script_trap_properties script_trap_properties;
	
	
	public script_trap_fallingCeil()
	{
		// This is the default; an inspector value can override it.
		fallingSpeed=4;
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
	
	
	// Use this for initialization
	void Start () {
		script_trap_properties = (script_trap_properties) GetComponent("script_trap_properties");
		
		foreach (GameObject block in fallingCeil)
		{
			block.renderer.material = material;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(triggered)
		{
			foreach (GameObject block in fallingCeil)
			{
				Vector3 position = block.transform.position;
				// fallingSpeed is in units per second: at 4, the blocks drop 4 units each second,
				// whatever the frame rate.
				position.y = block.transform.position.y - fallingSpeed * Time.deltaTime;
				block.transform.position = position;
			}
		}
	}
	
	public void disable()
	{
		triggered = false;
	}
	
	public void trigger()
	{
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
		foreach (GameObject block in fallingCeil)
		{
			script_trap_fallingCeil_ceil ceil = (script_trap_fallingCeil_ceil) block.GetComponent("script_trap_fallingCeil_ceil");
			// Blocks without script_trap_fallingCeil_ceil, or whose kill block lacks
			// script_kill_block, still fall but activate nothing.
			if(ceil)
			{
				script_kill_block script_kill_block = (script_kill_block) ceil.killBlock.GetComponent("script_kill_block");
				if(script_kill_block) script_kill_block.activate();
			}
		}
		triggered = true;
	}
}
