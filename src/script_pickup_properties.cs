/*
 * Shared pickup behavior used by the pickup scripts. Start caches the Player-tagged object for
 * GetPlayerGameObject, disappear hides the pickup by turning off its renderer, and pickUpSound
 * plays soundItemPickUp through the object's audio source. Callers that reach GetPlayerGameObject
 * before Start has run get null.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_pickup_properties : MonoBehaviour
{
    public AudioClip soundItemPickUp;
    private float soundRate;
    private float soundDelay;
    private GameObject playerGameObject;

    public script_pickup_properties()
    {
    }

    public virtual GameObject GetPlayerGameObject()
    {
		return playerGameObject;
    }

    public virtual IEnumerator PlaySound(object soundName, float soundDelay)
    {
		// A clip starts only when nothing is playing and soundRate has passed. A delay of 0 sets
		// soundRate to the current time, so it adds no gap.
		if (!audio.isPlaying && (Time.time > soundRate)) {
			soundRate = Time.time + soundDelay;
			audio.clip = (AudioClip)soundName;
			audio.Play();
			yield return new WaitForSeconds(audio.clip.length);
		}
    }

    public virtual void Start()
    {
		playerGameObject = GameObject.FindWithTag ("Player");
    }

    public virtual void disappear()
    {
		renderer.enabled = false;
    }

    public virtual void pickUpSound()
    {
		if (soundItemPickUp) {
			StartCoroutine(PlaySound(soundItemPickUp, 0));
		}
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
