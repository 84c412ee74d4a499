/*
 * Splits two groups of blocks apart when trigger is called: each left block moves one unit toward
 * -x and each right block one unit toward +x. Start paints every block with the shared material.
 * When random is set, Start may arm the trap as already used, so trigger then does nothing.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_opener : MonoBehaviour
{
  public GameObject[] left;
  public GameObject[] right;
  public bool random;
  public Material material;
  private bool triggered;
  private script_trap_properties script_trap_properties;
  
  public virtual void Start ()
  {
    // The integer Random.Range excludes its upper bound, so this picks from 0 to 3 and matches 0
    // one time in four.
    if (random && Random.Range(0, 4) == 0)
    {
      this.triggered = true;
    }
    this.script_trap_properties = (script_trap_properties) this.GetComponent("script_trap_properties");
    foreach (GameObject block in this.left) 
    {
      block.renderer.material = this.material;
    }
    foreach (GameObject block in this.right) 
    {
      block.renderer.material = this.material;
    }
}
  
  public virtual void Update ()
  {
  }

  public virtual void trigger()
  {
    // Makes the opening one-shot, so repeated calls do not push the blocks further apart.
    if (this.triggered)
    {
      return;
    }
    foreach (GameObject block in this.left) 
    {
      block.transform.position = (new Vector3(block.transform.position.x - 1, block.transform.position.y, block.transform.position.z));
    }
    foreach (GameObject block in this.right) 
    {
      block.transform.position = (new Vector3(block.transform.position.x + 1, block.transform.position.y, block.transform.position.z));
    }
    this.triggered = true;
  }
}
