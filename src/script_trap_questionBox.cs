/*
 * A block that switches to the afterTriggerBlock material and plays soundTrigger, if one is set,
 * whenever trigger is called.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_trap_questionBox : MonoBehaviour
{
  public Material afterTriggerBlock;
  public AudioClip soundTrigger;
  private float soundRate;
  private float soundDelay;
  
  public virtual IEnumerator PlaySound (object soundName, float soundDelay)
  {
    // The clip is skipped while the AudioSource is busy or before soundRate has passed. With the
    // delay of 0 that trigger passes, this only blocks overlapping playback.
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
  }
  
  public virtual void Update ()
  {
  }
  
  public virtual void trigger ()
  {
    this.renderer.material = this.afterTriggerBlock;
    if (this.soundTrigger)
    {
      StartCoroutine(this.PlaySound(this.soundTrigger, 0));
    }
  }
}
