/*
 * Reveals a hidden block: trigger moves it to z 1, shows its renderer with afterTriggerBlock and
 * plays the sound. It also makes the collider solid instead of a trigger.
 */
using UnityEngine;
using System.Collections;

public class script_trap_hiddenBox : MonoBehaviour {
	public Material afterTriggerBlock;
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
	
	public void trigger()
	{
		Vector3 position = transform.position;
		position.z=1;
		transform.position = position;
		renderer.enabled=true;
		renderer.material = afterTriggerBlock;
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
		// With isTrigger false, the collider blocks the player physically instead of raising
		// trigger events.
		collider.isTrigger = false;
	}
}
