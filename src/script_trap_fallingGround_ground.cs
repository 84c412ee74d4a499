using UnityEngine;

public class script_trap_fallingGround_ground : MonoBehaviour {
	public GameObject group;
	
	private script_trap_fallingGround script_trap_fallingGround;
	
	// Use this for initialization
	void Start () {
		script_trap_fallingGround = (script_trap_fallingGround) group.GetComponent("script_trap_fallingGround");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Destroying any one ground piece stops the fall of the whole group.
	/// </summary>
	public void OnDestroy()
	{
		script_trap_fallingGround.disable();
	}
}
