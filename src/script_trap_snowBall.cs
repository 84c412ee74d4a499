/*
 * A snowball that falls and spins in a loop. It drops at fallingSpeed units per second, and when
 * it touches an object tagged world it jumps back to its start position with a new speed of 90 to
 * 110 percent of the original. Touching the player starts their death coroutine.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_snowBall : MonoBehaviour
{
  public float fallingSpeed = 3;
  public bool rotateRight;
  public float rotateSpeed = 90;
  private Vector3 originPos;
  private float originFallingSpeed;
  
  public virtual void Start ()
  {
    this.originPos = this.transform.position;
    // The base speed is kept so that each random factor applies to the original speed and does not
    // pile up across loops.
    this.originFallingSpeed = this.fallingSpeed;
    if (this.rotateRight)
    {
      // A negative rate makes Rotate turn the ball the opposite way about z.
      this.rotateSpeed *= -1;
    }
  }
  
  public virtual void Update ()
  {
    this.transform.position = (new Vector3(this.transform.position.x, this.transform.position.y - this.fallingSpeed * Time.deltaTime, this.transform.position.z));
    this.transform.Rotate(Vector3.forward * Time.deltaTime * this.rotateSpeed);
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.tag == "world")
    {
      this.transform.position = this.originPos;
      this.fallingSpeed = this.originFallingSpeed * Random.Range(0.9f, 1.1f);
    }
    else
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
}
