/*
 * A laser beam that starts at zero width, stretches along x to a length of 2, then slides sideways
 * while thinning, and kills the player on contact. The spawner sets movingRight just after
 * instantiating it, so the direction is in place before the first Update. All motion is scaled by
 * Time.deltaTime, and the beam destroys itself when its 5-second life runs out or its height
 * reaches zero.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_laser : MonoBehaviour
{
  public bool movingRight;
  public GameObject playerGameObject;
  private script_player script_player;
  /// <summary>
  /// Seconds left before the beam destroys itself, counted down in Update whatever phase it is in.
  /// </summary>
  private float life = 5;

  public virtual void Start ()
  {
    playerGameObject = GameObject.FindWithTag("Player");
    this.script_player = (script_player) this.playerGameObject.GetComponent("script_player");
    // Zero width lets Update grow the beam out from the spawn point; height and depth keep their
    // prefab values.
    this.transform.localScale = (new Vector3(0, this.transform.localScale.y, this.transform.localScale.z));
  }
  
  public virtual void Update ()
  {
    this.life -= Time.deltaTime;
    if (this.movingRight)
    {
      // Right-moving beams grow toward negative x scale, matching the spawner's flipped facing. At
      // 2 units per second, going from 0 to -2 takes about one second before sliding starts.
      if (this.transform.localScale.x > -2)
      {
        this.transform.localScale = (new Vector3(this.transform.localScale.x - Time.deltaTime * 2, this.transform.localScale.y, this.transform.localScale.z));
      }
      else
      {
        this.transform.position = (new Vector3(this.transform.position.x + Time.deltaTime * 6, this.transform.position.y, this.transform.position.z));
        // Height shrinks by 1 per second only while sliding, so a beam of height 1 vanishes about
        // a second after it starts moving.
        if (this.transform.localScale.y > 0)
        {
          this.transform.localScale = (new Vector3(this.transform.localScale.x, this.transform.localScale.y - Time.deltaTime, this.transform.localScale.z));
        }
      }
    }
    else
    {
      if (this.transform.localScale.x < 2)
      {
        this.transform.localScale = (new Vector3(this.transform.localScale.x + Time.deltaTime * 2, this.transform.localScale.y, this.transform.localScale.z));
      }
      else
      {
        this.transform.position = (new Vector3(this.transform.position.x - Time.deltaTime * 6, this.transform.position.y, this.transform.position.z));
        if (this.transform.localScale.y > 0)
        {
          this.transform.localScale = (new Vector3(this.transform.localScale.x, this.transform.localScale.y - Time.deltaTime, this.transform.localScale.z));
        }
      }
    }
    if (this.life <= 0 || this.transform.localScale.y <= 0)
    {
      Destroy(this.gameObject);
    }
  }
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.tag == "PlayerFoot" || other.tag == "PlayerBody" || other.tag == "PlayerHead")
    {
      // The isDead check keeps a second hit from calling disappear and starting the death
      // coroutine again.
      if (this.script_player)
      {
        if (this.script_player.isDead)
        {
          return;
        }
        this.script_player.disappear();
        StartCoroutine(this.script_player.dead());
      }
    }
}
}
