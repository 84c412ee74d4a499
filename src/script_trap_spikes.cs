/*
 * A static hazard: any trigger contact from a collider tagged Player that carries script_player
 * starts that player's death coroutine.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_spikes : MonoBehaviour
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
