/*
 * A trap that pulses back and forth along z while idle and kills the player on contact, then plays
 * a fly-out effect. While idle it alternates between moving toward lower z while growing and
 * moving toward higher z while shrinking, and it keeps its x and y scale equal. A hit sets
 * playerFlying, which freezes the pulse for good. From then on, Update enlarges, spins and
 * advances a spawned fly-out copy until it passes z -0.3, and then spawns broken glass once.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_push : MonoBehaviour
{
  private script_trap_properties script_trap_properties;
  /// <summary>
  /// True while heading toward lower z and growing; it flips when z reaches 1 and again when z
  /// reaches 3.
  /// </summary>
  private bool goOut = true;
  private bool playerFlying = false;
  private GameObject playerGameObject;
  public GameObject flyOutSample;
  public GameObject brokenGlass;
  private GameObject flyOutObject;
  private bool shownBrokenGlass = false;
  
  public virtual void Start ()
  {
    this.script_trap_properties = (script_trap_properties) this.GetComponent("script_trap_properties");
    playerGameObject = GameObject.FindWithTag("Player");
  }
  
  public virtual void Update ()
  {
    float timeDelta = Time.deltaTime;
    if (!this.playerFlying)
    {
      if (this.goOut)
      {
        this.transform.localScale = (new Vector3(this.transform.localScale.x + timeDelta / 5, this.transform.localScale.y, this.transform.localScale.z));
        // Copying x into y makes the pulse scale evenly in the xy plane.
        this.transform.localScale = (new Vector3(this.transform.localScale.x, this.transform.localScale.x, this.transform.localScale.z));
        this.transform.position = (new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z - timeDelta));
        // The trap moves 1 unit of z per second and grows 0.2 scale per second, so a trip from z 3
        // to z 1 takes about 2 seconds and adds about 0.4 to the scale.
        if (this.transform.position.z <= 1)
        {
          this.goOut = false;
        }
      }
      else
      {
        this.transform.localScale = (new Vector3(this.transform.localScale.x - timeDelta / 5, this.transform.localScale.y, this.transform.localScale.z));
        this.transform.localScale = (new Vector3(this.transform.localScale.x, this.transform.localScale.x, this.transform.localScale.z));
        this.transform.position = (new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + timeDelta));
        if (this.transform.position.z >= 3)
        {
          this.goOut = true;
          // Snapping the scale back to 0.5 at each reversal stops frame-time rounding from letting
          // the size drift over many cycles.
          this.transform.localScale = (new Vector3(this.transform.localScale.x, 0.5f, this.transform.localScale.z));
          this.transform.localScale = (new Vector3(0.5f, this.transform.localScale.y, this.transform.localScale.z));
        }
      }
    }
    else
    {
      if (!this.shownBrokenGlass)
    {
      // Multiplying by 1 + delta every frame compounds the growth, so the fly-out swells faster
      // the longer it flies.
      this.flyOutObject.transform.localScale = (new Vector3(this.flyOutObject.transform.localScale.x * (1 + timeDelta), this.flyOutObject.transform.localScale.y, this.flyOutObject.transform.localScale.z));
      this.flyOutObject.transform.localScale = (new Vector3(this.flyOutObject.transform.localScale.x, this.flyOutObject.transform.localScale.y * (1 + timeDelta), this.flyOutObject.transform.localScale.z));
      this.flyOutObject.transform.position = (new Vector3(this.flyOutObject.transform.position.x, this.flyOutObject.transform.position.y, this.flyOutObject.transform.position.z - timeDelta / 2));
      this.flyOutObject.transform.rotation = (new Quaternion(this.flyOutObject.transform.rotation.x, this.flyOutObject.transform.rotation.y, this.flyOutObject.transform.rotation.z + timeDelta, this.flyOutObject.transform.rotation.w));
      if (this.flyOutObject.transform.position.z < (- 0.3f))
      {
        this.shownBrokenGlass = true;
        // Setting the flag stops all further changes to the fly-out and makes sure only one glass
        // object is spawned, one unit further toward -z.
        Instantiate(this.brokenGlass, (this.flyOutObject.transform.position + new Vector3(0, 0, -1)), this.transform.rotation);
      }
    }
}
}
  
  public virtual void OnTriggerEnter (Collider other)
  {
    if (other.tag == "Player")
    {
      script_player script_player = (script_player) other.GetComponent("script_player");
      if (script_player)
      {
        script_player.noControl();
        script_player.disappear();
        StartCoroutine(script_player.dead());
        // The flying branch of Update reads flyOutObject, so this object has to exist before
        // playerFlying becomes true on the next line.
        this.flyOutObject = (GameObject) Instantiate(this.flyOutSample, (this.transform.position + new Vector3(0, 0, -1)), this.transform.rotation);
        this.playerFlying = true;
      }
    }
}
}
