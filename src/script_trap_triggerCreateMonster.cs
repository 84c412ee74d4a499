/*
 * Handles the "trigger" message from trap triggers. It spawns monster at targetPosition and passes
 * movingRight to the spawn's script_enemy.
 */
using UnityEngine;

[System.Serializable]

public class script_trap_triggerCreateMonster : MonoBehaviour {

	public Transform targetPosition;
	public Transform monster;
	public bool movingRight;

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

	public virtual void trigger () {
		Transform monsterInstance = (Transform)Instantiate(	monster, targetPosition.position,	transform.rotation);
		script_enemy script = (script_enemy)monsterInstance.GetComponent("script_enemy");

		if(script) {
			script.movingRight = movingRight;
			// faceRight is called only for rightward movers; others keep the prefab's facing.
			if(movingRight) {
				script.faceRight();
			}
		}
	}
}
