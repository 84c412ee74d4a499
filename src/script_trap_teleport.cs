/*
 * A teleporter that moves any colliding object tagged Player and carrying script_player to
 * targetPosition, playing soundTrigger if one is set. Start hides the target marker and tints this
 * object with color or with a random opaque color. When visable is false, Start also hides this
 * object, but its collider still works.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_trap_teleport : MonoBehaviour
{
  public Color color = Color.red;
  public Transform targetPosition;
  public AudioClip soundTrigger;
  public bool visable = true;
  public bool randomColor;
  private float soundRate;
  private float soundDelay;
  
  public virtual void Start ()
  {
    this.targetPosition.renderer.enabled = false;
    // If a random color is chosen, it overwrites this tint through material.color, which sets the
    // same _Color property.
    this.renderer.material.SetColor("_Color", this.color);
    if (this.randomColor)
    {
      Color randomColor = new Color(Random.Range(0, 1f), Random.Range(0, 1f), Random.Range(0, 1f), 1);
      this.renderer.material.color = randomColor;
    }
    if (!this.visable)
    {
      this.renderer.enabled = false;
    }
  }
  
  public virtual void Update ()
  {
  }
  
  public virtual IEnumerator PlaySound (object soundName, float soundDelay)
  {
    if (!this.audio.isPlaying && Time.time > this.soundRate)
    {
      this.soundRate = Time.time + soundDelay;
      this.audio.clip = (AudioClip) soundName;
      this.audio.Play();
      // The clip is skipped while audio is already playing or before soundRate has passed.
      yield return new WaitForSeconds(this.audio.clip.length);
    }
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.tag == "Player")
    {
      script_player script_player = (script_player) other.GetComponent("script_player");
      if (script_player)
      {
        if (this.soundTrigger)
        {
          StartCoroutine(this.PlaySound(this.soundTrigger, 0));
        }
        // The whole position is copied from the target, so the player's z also changes to match
        // it.
        other.gameObject.transform.position = this.targetPosition.transform.position;
      }
    }
}
}
