/*
 * Caches the object tagged Player in Start and hands it out; GetPlayerGameObject returns null if
 * called before Start has run.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_properties : MonoBehaviour
{
  private GameObject playerGameObject;
  
  public virtual GameObject GetPlayerGameObject ()
  {
    return this.playerGameObject;
  }
  
  public virtual void Start ()
  {
    this.playerGameObject = GameObject.FindWithTag("Player");
  }
  
  public virtual void Update ()
  {
  }
}
