/*
 * Randomly makes one of two teleports the correct one. At Start both marker objects are hidden.
 * The chosen teleport gets correctColor and its target moves to correctPosition; the other gets a
 * random opaque colour and targets wrongPosition. Each colour is set on the material and on the
 * script_trap_teleport's color field.
 */
using UnityEngine;

[System.Serializable]
public class script_trap_teleport_group : MonoBehaviour {

	public GameObject teleport_1;
	public GameObject teleport_2;

	public Color correctColor = Color.red;

	public Transform correctPosition;
	public Transform wrongPosition;

	// Use this for initialization
	public virtual void Start () {
		// Only the markers' positions are used, so they stay invisible in play.
		correctPosition.renderer.enabled = false;
		wrongPosition.renderer.enabled = false;

		Color randomColor = new Color( Random.Range(0.0F, 1.0F),
										Random.Range(0.0F, 1.0F),
										Random.Range(0.0F, 1.0F), 1);
		// The integer Random.Range leaves out its upper bound and returns 0 or 1, so each teleport
		// is picked about half the time.
		if (Random.Range (0,2) == 1) {

			teleport_1.renderer.material.color = correctColor;
			script_trap_teleport script = (script_trap_teleport)teleport_1.GetComponent ("script_trap_teleport");
			script.color = correctColor;
			script.targetPosition.transform.position = correctPosition.transform.position;
				
			
			teleport_2.renderer.material.color = randomColor;
			script = (script_trap_teleport)teleport_2.GetComponent ("script_trap_teleport");
			script.color =  randomColor;

			script.targetPosition.transform.position = wrongPosition.transform.position;
		} else {

			teleport_2.renderer.material.color = correctColor;
			script_trap_teleport script = (script_trap_teleport)teleport_2.GetComponent ("script_trap_teleport");
			script.color = correctColor;
			script.targetPosition.transform.position = correctPosition.transform.position;

			teleport_1.renderer.material.color = randomColor;
			script = (script_trap_teleport)teleport_1.GetComponent ("script_trap_teleport");
			script.color =  randomColor;
			script.targetPosition.transform.position = wrongPosition.transform.position;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
