/*
 * Records a checkpoint when the player enters it. It sets metFirstCheckPoint, stores the
 * checkpoint's position as lastCheckPoint, hides it through script_pickup_properties and plays the
 * pickup sound if one is set. OnTriggerEnter is a coroutine so it can wait out the clip's length
 * after starting it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_pickup_checkpoint : MonoBehaviour
{
    private script_pickup_properties script_pickup_properties;

    public script_pickup_checkpoint()
    {
    }

    public virtual void Start()
    {
		script_pickup_properties = (script_pickup_properties)GetComponent("script_pickup_properties");
    }

    public virtual void Main()
    {
    }

    public virtual IEnumerator OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player") {
			script_player script_player = (script_player)script_pickup_properties.GetPlayerGameObject().GetComponent("script_player");
			script_player.metFirstCheckPoint = true;
			script_player.lastCheckPoint = transform.position;
			script_pickup_properties.disappear();
			if (script_pickup_properties.soundItemPickUp) {
				script_pickup_properties.pickUpSound();
				
				yield return new WaitForSeconds(audio.clip.length);
			}
		}
    }
}
