using UnityEngine;

/// <summary>
/// Turns to the triggered material and kills the player on contact, every time the player enters.
/// </summary>
public class script_trap_cloud : MonoBehaviour {
	public Material triggeredMaterial;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			script_player script_player = (script_player) other.GetComponent("script_player");
			
			// The material changes even when the collider has no script_player.
			renderer.material = triggeredMaterial;
			if(script_player) StartCoroutine(script_player.dead());
		}
	}
}
