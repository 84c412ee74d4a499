/*
 * A racket hitbox that, once activated, knocks the player back one time. It sets inControl to 0.5
 * and the horizontal velocity to minus walkSpeed, clears the movement and jump inputs, and then
 * disarms itself.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_racket_touch : MonoBehaviour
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
    // The hitbox stays inactive until the racket trap calls activate, and it goes inactive again
    // after one hit.
    if (!this.isActive)
    {
      return;
    }
    if (other.tag == "Player" || other.tag == "PlayerBody" || other.tag == "PlayerHead")
    {
      script_player script_player = (script_player) other.GetComponent("script_player");
      if (script_player)
      {
        script_player.inControl = 0.5f;
        script_player.velocity.x = - script_player.walkSpeed;
        script_player.movingLeft = false;
        script_player.movingRight = false;
        script_player.wantToJump = false;
        this.isActive = false;
      }
    }
}
}
