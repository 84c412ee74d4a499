/*
 * Holds a hidden spike object and arms it when trigger is called. It fetches the spike's
 * script_trap_spineBlock_spine and calls activate, which shows the spike and makes its contacts
 * deadly.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_spineBlock : MonoBehaviour
{
  public GameObject spineBlock;
  private bool triggered;
  private script_trap_properties script_trap_properties;
  
  public virtual void Start ()
  {
    this.script_trap_properties = (script_trap_properties) this.GetComponent("script_trap_properties");
    this.spineBlock.renderer.enabled = false;
}
  
  public virtual void Update ()
  {
  }
  
  public virtual void trigger ()
  {
    script_trap_spineBlock_spine script_trap_spineBlock_spine = (script_trap_spineBlock_spine) this.spineBlock.GetComponent("script_trap_spineBlock_spine");
    // There is no null check here, so spineBlock must carry a script_trap_spineBlock_spine
    // component.
    script_trap_spineBlock_spine.activate();
    this.triggered = true;
  }
}
