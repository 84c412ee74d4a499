/*
 * A turret that patrols up and down between startY and endY and fires a script_trap_laser when the
 * player lines up with it. While its cooldown is at zero, it faces the player through the sign of
 * its x scale. If the player is alive and within 0.5 units vertically and 8 units horizontally, it
 * spawns a laser, passes the facing on as the laser's direction, and sets a 3-second cooldown.
 * During the cooldown the turret does not move at all and only counts the timer down.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_orbiter : MonoBehaviour
{
  public float speed = 1;
  public float startY;
  public float endY;
  public GameObject laserObject;
  public bool movingUp = true;
  private script_trap_properties script_trap_properties;
  private GameObject playerGameObject;
  private script_player script_player;
  private float shootingTimer;
  
  public virtual void Start ()
  {
    this.script_trap_properties = (script_trap_properties) this.GetComponent("script_trap_properties");
    playerGameObject = GameObject.FindWithTag("Player");
    this.script_player = (script_player)this.playerGameObject.GetComponent("script_player") ;
    this.shootingTimer = 0;
  }
  
  public virtual void Update ()
  {
    if (this.shootingTimer <= 0)
    {
      if (this.playerGameObject.transform.position.x > this.transform.position.x)
      {
        // A negative x scale means the player is to the right. The laser's direction is later read
        // from this same sign.
        this.transform.localScale = (new Vector3((- (Mathf.Abs(this.transform.localScale.x))), this.transform.localScale.y, this.transform.localScale.z));
      }
      else
      {
        this.transform.localScale = (new Vector3(Mathf.Abs(this.transform.localScale.x), this.transform.localScale.y, this.transform.localScale.z));
      }
      if (Mathf.Abs(this.transform.position.y - this.playerGameObject.transform.position.y) <= 0.5f)
      {
        if (Mathf.Abs(this.transform.position.x - this.playerGameObject.transform.position.x) <= 8)
        {
          if (this.script_player.isDead)
          {
            return;
          }
          // The laser spawns at the turret's centre with its rotation, and its own Start then sets
          // its width to zero.
          GameObject laserObj = (GameObject) Instantiate(this.laserObject, this.transform.position, this.transform.rotation);
          script_trap_laser laserScript = (script_trap_laser) laserObj.GetComponent("script_trap_laser");
          laserScript.movingRight = (this.transform.localScale.x < 0);
          this.shootingTimer = 3;
          // Returning here skips the patrol step on the firing frame, so the turret holds still
          // from the shot until the cooldown ends.
          return;
        }
      }
      if (this.movingUp)
      {
        this.transform.position = (new Vector3(this.transform.position.x, this.transform.position.y + (Time.deltaTime * this.speed), this.transform.position.z));
        // The turret can pass endY or startY by up to one frame's step before it turns around.
        if (this.transform.position.y >= this.endY)
        {
          this.movingUp = false;
        }
      }
      else
      {
        this.transform.position = (new Vector3(this.transform.position.x, this.transform.position.y - (Time.deltaTime * this.speed), this.transform.position.z));
        if (this.transform.position.y <= this.startY)
        {
          this.movingUp = true;
        }
      }
    }
    else
    {
      this.shootingTimer -= Time.deltaTime;
    }
  }
}
