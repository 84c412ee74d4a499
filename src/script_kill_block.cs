/*
 * Does nothing until activate() sets isActive. After that, a world-tagged collider sends "dead" up
 * the hierarchy, and a Player contact starts that player's dead coroutine and hides it.
 */
using UnityEngine;

[System.Serializable]
public class script_kill_block : MonoBehaviour {
	public bool isActive = false;
	
	public void  Start (){
		
	}
	
	public void  Update (){
		
	}
	
	public void activate (){
		isActive = true;
	}
	
	public void OnTriggerEnter ( Collider other  ){
		if (!isActive) return;
		if (other.tag == "world"){
			SendMessageUpwards("dead"); 
		}else if (other.tag == "Player"){
			var script_player = (script_player)other.GetComponent("script_player");
			if (script_player){
				StartCoroutine(script_player.dead());
				script_player.disappear();
			}
		}
	}
}
