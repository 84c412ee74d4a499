/*
 * A hazard that rises at speed units per second and wraps back to startY once it goes above endY.
 * Contact with the player plays soundTrigger and starts their death coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_trap_spaceship : MonoBehaviour
{
  public float speed;
  public int startY;
  public int endY;
  public AudioClip soundTrigger;
  private float soundRate;
  private float soundDelay;
  private script_trap_properties script_trap_properties;
  
  public virtual IEnumerator PlaySound (object soundName, float soundDelay)
  {
    // The clip is skipped while audio is already playing or before soundRate has passed; trigger
    // passes a delay of 0.
    if (!this.audio.isPlaying && Time.time > this.soundRate)
    {
      this.soundRate = Time.time + soundDelay;
      this.audio.clip = (AudioClip) soundName;
      this.audio.Play();
      yield return new WaitForSeconds(this.audio.clip.length);
    }
  }
  
  public virtual void Start ()
  {
    this.script_trap_properties = (script_trap_properties) this.GetComponent("script_trap_properties");
  }
  
  public virtual void Update ()
  {
    this.transform.position = (new Vector3(this.transform.position.x, this.transform.position.y + this.speed * Time.deltaTime, this.transform.position.z));
    // The test is strictly greater than, and the ship snaps to the integer startY. For example, a
    // ship at speed 2 that passes endY 10 lands at y 10.03 and then restarts at startY while
    // keeping its x and z.
    if (this.transform.position.y > this.endY)
    {
      this.transform.position = (new Vector3(this.transform.position.x, this.startY, this.transform.position.z));
    }
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.tag == "Player")
    {
      if (this.soundTrigger)
      {
        StartCoroutine(this.PlaySound(this.soundTrigger, 0));
      }
      script_player script_player = (script_player) other.GetComponent("script_player");
      if (script_player)
      {
        StartCoroutine(script_player.dead());
      }
    }
}
}
