/*
 * Lists three serializable obstacle responses: move back, stop, or jump.
 */
using UnityEngine;


[System.Serializable]
public enum ObstacleInstruction {
	moveBack,
	moveStop,
	jump
}
