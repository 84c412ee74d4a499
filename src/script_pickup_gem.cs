/*
 * Hides the gem through its script_pickup_properties component when an object tagged Player enters
 * its trigger. Only the renderer is turned off, so the trigger still fires on later entries.
 */
using UnityEngine;

[System.Serializable]
public class script_pickup_gem : MonoBehaviour
{
    private script_pickup_properties script_pickup_properties;

    public script_pickup_gem()
    {
    }

    public virtual void Start()
    {
		script_pickup_properties = (script_pickup_properties)GetComponent("script_pickup_properties");
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player") {
			script_pickup_properties.disappear();
		}
    }

    public virtual void Main()
    {
    }
}
