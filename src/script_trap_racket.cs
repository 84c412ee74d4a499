/*
 * A trap that reveals a hidden racket when trigger is called. It plays soundTrigger, shows the
 * racket, activates its script_trap_racket_touch, and turns this object 50 degrees about z. The
 * racket stays invisible from Start until that happens.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class script_trap_racket : MonoBehaviour
{
  public GameObject racket;
  public AudioClip soundTrigger;
  private float soundRate;
  private float soundDelay;
  private bool triggered;
  private script_trap_properties script_trap_properties;
  
  public virtual IEnumerator PlaySound (object soundName, float soundDelay)
  {
    // The clip is skipped while audio is already playing or before soundRate has passed.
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
    this.racket.renderer.enabled = false;
    this.script_trap_properties = (script_trap_properties) this.GetComponent("script_trap_properties");
  }
  
  public virtual void Update ()
  {
  }
  
  public virtual void trigger ()
  {
    if (this.soundTrigger)
    {
      StartCoroutine(this.PlaySound(this.soundTrigger, 0));
    }
    script_trap_racket_touch script_trap_racket_touch = (script_trap_racket_touch) this.racket.GetComponent("script_trap_racket_touch");
    // Without the touch component the racket stays hidden and nothing turns, although the sound
    // still plays.
    if (script_trap_racket_touch)
    {
      this.racket.renderer.enabled = true;
      script_trap_racket_touch.activate();
      // Rotate takes Euler degrees, so each call turns this object another 50 degrees about z.
      this.transform.Rotate((Vector3.forward * 50));
    }
    this.triggered = true;
  }
}
