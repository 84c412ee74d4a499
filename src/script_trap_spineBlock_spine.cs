/*
 * A spike that is harmless until activate is called, with its owner hiding it in the meantime.
 * Once active, every player contact starts the death coroutine, and it never disarms itself.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_spineBlock_spine : MonoBehaviour
{
  public bool isActive;
  
  public virtual void Start ()
  {
  }
  
  public virtual void Update ()
  {
  }
  
  public virtual void activate ()
  {
    this.renderer.enabled = true;
    this.isActive = true;
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (!this.isActive)
    {
      return;
    }
    if (other.tag == "Player")
    {
      script_player script_player = (script_player) other.GetComponent("script_player");
      if (script_player)
      {
        StartCoroutine(script_player.dead());
      }
    }
}
}
