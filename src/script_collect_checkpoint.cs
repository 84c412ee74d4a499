/*
 * Plays a clip through a coroutine, gated by a cooldown, and waits out its length; the other hooks
 * are empty.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_collect_checkpoint : MonoBehaviour {
	private float soundRate ;
	private float soundDelay ;

	public IEnumerator PlaySound(object soundName , float soundDelay)
	{
		if(!audio.isPlaying && Time.time > soundRate){
			// The parameter sets the cooldown: a delay of 2 at time 10 blocks replays until 12.
			soundRate = Time.time + soundDelay;
			audio.clip = (AudioClip)soundName;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
		}
	}

	public void OnTriggerEnter (Collider other){
	}

	
	public void  Start (){}
	
	public void  Update (){}
}
