/*
 * Loops bgSound on the object's AudioSource from the first frame.
 */
using UnityEngine;

[System.Serializable]
public class script_bg_sound : MonoBehaviour {
	public AudioClip bgSound;
	
	public void  Start (){
		audio.clip = bgSound;
		audio.loop = true;
		audio.Play();
	}
	
	public void  Update (){}
}
