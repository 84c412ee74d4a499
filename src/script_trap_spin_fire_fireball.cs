/*
 * Kills the player on trigger contact with a collider tagged Player that carries script_player;
 * the spinning motion comes from the parent script_trap_spin_fire.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_spin_fire_fireball : MonoBehaviour
{
  public virtual void Start ()
  {
  }
  
  public virtual void Update ()
  {
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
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
