/*
 * Spawns length fireballs in a row toward +x as its children, hides its own renderer, and spins
 * them around itself at speed degrees per second.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_spin_fire : MonoBehaviour
{
  public int length;
  public GameObject fireballPrefab;
  public bool rotateRight;
  public float speed = 90;
  
  public virtual void Start ()
  {
    for (int i = 0; i < this.length; i += 1)
    {
      // Fireballs sit 1/1.8 units apart starting at 0.5. For a length of 3, the offsets are 0.5,
      // about 1.06 and about 1.61.
      GameObject obj = (GameObject) Instantiate(this.fireballPrefab, (this.transform.position + new Vector3(i / 1.8f + 0.5f, 0, 0)), this.transform.rotation);
      // Parenting each fireball makes it follow the rotation applied in Update.
      obj.transform.parent = this.transform;
    }
    this.renderer.enabled = false;
    if (this.rotateRight)
    {
      this.speed *= -1;
    }
  }
  
  public virtual void Update ()
  {
    this.transform.Rotate(Vector3.forward * Time.deltaTime * this.speed);
  }
}
