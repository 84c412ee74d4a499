/*
 * Destroys every block listed in blocks when trigger is called and plays the sound if one is
 * assigned. triggered is set after the destruction and cleared by disable.
 */
using UnityEngine;
using System.Collections;

public class script_trap_deleteBlock : MonoBehaviour {
	public GameObject[] blocks;
	
	public AudioClip soundTrigger;
	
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
	
	public void disable()
	{
		triggered = false;
	}
	
	public void trigger()
	{
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
		// An empty array destroys nothing and only marks the trap triggered.
		foreach (GameObject block in blocks)
		{
			Destroy(block);
		}
		triggered = true;
	}
}
