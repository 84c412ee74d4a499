/*
 * Spins the object about its z axis by speed degrees every frame.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy_rotate : MonoBehaviour {
	public float speed = 30f;

	public void  Start (){}

	public void  Update (){
		transform.Rotate( Vector3.forward , speed );
	}
}
