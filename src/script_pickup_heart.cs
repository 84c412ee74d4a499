/*
 * When a collider whose parent is tagged Player enters, starts the player's death coroutine if the
 * component is found and hides the heart. Matching on the parent's tag lets the player's child
 * colliders set this off.
 */
using UnityEngine;

[System.Serializable]
public class script_pickup_heart : MonoBehaviour
{
    private script_pickup_properties script_pickup_properties;

    public script_pickup_heart()
    {
    }

    public virtual void Start()
    {
		script_pickup_properties = (script_pickup_properties)GetComponent("script_pickup_properties");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (other.transform.parent && other.transform.parent.tag == "Player") {
			script_player script_player = (script_player)script_pickup_properties.GetPlayerGameObject().GetComponent("script_player");
			if (script_player) {
				StartCoroutine(script_player.dead());
			}
			script_pickup_properties.disappear();
		}
    }

    public virtual void Main()
    {
    }
}
