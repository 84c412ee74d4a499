/*
 * Falling floor trap. trigger is a coroutine that plays the sound at once, waits timeBeforeFall
 * seconds (0.5 by default) and then sets triggered, after which Update lowers every block at
 * fallingSpeed. disable clears the flag and stops this component's coroutines.
 */
using UnityEngine;
using System.Collections;

public class script_trap_fallingGround : MonoBehaviour {
	public float timeBeforeFall;
	public GameObject[] fallingGround;
	public int fallingSpeed;
	
	private float soundRate=0f;
	private float soundDelay=0f;
	
	public Material material;
	
	public AudioClip soundTrigger;
	
	private bool triggered = false;
	
	private script_trap_properties script_trap_properties;
	
	public script_trap_fallingGround()
	{
		timeBeforeFall = 0.5f;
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
		
		foreach (GameObject block in fallingGround)
		{
			block.renderer.material = material;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(triggered)
		{
			foreach (GameObject block in fallingGround)
			{
				Vector3 position = block.transform.position;
				position.y = block.transform.position.y - fallingSpeed * Time.deltaTime;
				block.transform.position = position;
			}
		}
	}
	
	public void disable()
	{
		triggered = false;
		// This stops coroutines started on this component, such as PlaySound. A pending trigger
		// wait is cancelled only if it was started through this component.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// Calling trigger without StartCoroutine runs none of its body.
	/// </summary>
	public IEnumerator trigger()
	{
		if(soundTrigger) StartCoroutine(PlaySound(soundTrigger, 0));
		yield return new WaitForSeconds(timeBeforeFall);
		triggered = true;
	}
}
