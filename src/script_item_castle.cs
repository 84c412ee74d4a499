/*
 * Ends the level with a win when the player enters this trigger while still under control. It
 * stops the player's left and right movement, sets win and loads the scene_GameOver scene.
 */
using UnityEngine;

[System.Serializable]
public class script_item_castle : MonoBehaviour
{
	GameObject playerGameObject ;
	script_player script_player ;

    public script_item_castle()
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
				// Requiring inControl above zero skips the win when control has been taken away.
				if (script_player.inControl > 0) {
					script_player.movingRight = false;
					script_player.movingLeft = false;
					script_player.win = true ;
					Application.LoadLevel ("scene_GameOver") ;
				}
			}
		}
    }

    public virtual void Main()
    {
    }
}
