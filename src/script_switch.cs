/*
 * One-shot switch: it shows BeforeMaterial until a collider whose parent is tagged Player first
 * enters, then trigger swaps to AfterMaterial and plays soundTrigger if one is set. The triggered
 * flag makes every later entry return early. Start must find the player's script_player, or
 * entries never count.
 */
using UnityEngine;
using System.Collections;

public class script_switch : MonoBehaviour {
	public Material BeforeMaterial;
	public Material AfterMaterial;
	public AudioClip soundTrigger;
	
	private float soundRate=0f;
	private float soundDelay=0f;
	
	
	private script_trap_properties script_trap_properties;
	private bool triggered = false;
	
	private GameObject playerGameObject;
	private script_player script_player;
	
	/// <summary>
	/// The clip plays only when the source is idle and Time.time has passed soundRate. With a delay
	/// of 0, the next call is allowed as soon as time moves on.
	/// </summary>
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
		renderer.material = BeforeMaterial;
		script_trap_properties = (script_trap_properties) GetComponent("script_trap_properties");
		
		
		playerGameObject = GameObject.FindWithTag("Player");
		script_player = (script_player) playerGameObject.GetComponent("script_player");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Swaps to the after material and plays the trigger sound if one is assigned.
	/// </summary>
	public void trigger()
	{
		triggered = true;
		renderer.material = AfterMaterial;
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
	}
	
	
	
	public void OnTriggerEnter(Collider other)
	{
		// trigger itself does not read this flag, so calling it directly swaps the material and
		// plays the sound again.
		if(triggered) return;
		
		if(other.transform && other.transform.parent && other.transform.parent.tag == "Player")
		{
			if(script_player)
			{
				trigger();
			}else
			{
				print("Trap missed script_trap_properties?");
			}
		}
	}
}
