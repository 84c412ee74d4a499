using UnityEngine;

public class script_trap_fallingCeil_ceil : MonoBehaviour {
	public GameObject killBlock;
	public GameObject group;
	
	private script_trap_fallingCeil script_trap_fallingCeil;
	
	// Use this for initialization
	void Start () {
		script_trap_fallingCeil = (script_trap_fallingCeil) group.GetComponent("script_trap_fallingCeil");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void dead()
	{
		// Stops the whole group's fall before this ceiling block is destroyed. This assumes group
		// carries script_trap_fallingCeil.
		script_trap_fallingCeil.disable();
		Destroy(gameObject);
	}
}
