using UnityEngine;
using System.Collections;

/// <summary>
/// On trigger, arms each ceiling's kill block and moves every block down at fallingSpeed units per
/// second until disable is called.
/// </summary>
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
		// fallingSpeed is an int, so speeds set in the inspector are whole units per second. The
		// default is 4.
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
				float f = block.transform.position.y - fallingSpeed * Time.deltaTime;
				Vector3 s = block.transform.position;
				s.y = f;
				block.transform.position = s;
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
		script_trap_fallingCeil_ceil s;
		GameObject kill_block;
		script_kill_block s2;
		
		foreach (GameObject block in fallingCeil)
		{
			// Blocks without script_trap_fallingCeil_ceil still fall, but they have no kill block
			// to arm.
			s = (script_trap_fallingCeil_ceil) block.GetComponent("script_trap_fallingCeil_ceil");
			if(s)
			{
				kill_block = s.killBlock;
				s2 = (script_kill_block) kill_block.GetComponent("script_kill_block");
				// If killBlock is unassigned, GetComponent is called on null and throws.
				if(s2) s2.activate();
			}
		}
		// Destroyed blocks leave destroyed references in fallingCeil. After disable, Update no
		// longer walks the array.
		triggered = true;
	}
}
