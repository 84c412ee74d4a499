/*
 * When the player enters the flag's trigger, takes away player control and zeroes their velocity.
 * It then snaps their x to the flag's x while keeping their y and z.
 */
using UnityEngine;

[System.Serializable]
public class script_item_flag : MonoBehaviour
{
	public GameObject playerGameObject ;
	script_player script_player ;

    public script_item_flag()
    {
    }

    public virtual void Start()
    {
		playerGameObject = GameObject.FindWithTag ("Player");
		script_player = (script_player)playerGameObject.GetComponent ("script_player");	
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Player") {
			if (script_player) {
				script_player.noControl() ;
				script_player.velocity = new Vector3 (0, 0, 0);
				playerGameObject.transform.position = new Vector3(transform.position.x,playerGameObject.transform.position.y,playerGameObject.transform.position.z);

			}
		}
    }

    public virtual void Main()
    {
    }
}
