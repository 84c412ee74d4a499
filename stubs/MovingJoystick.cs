// Stand-in for the EasyTouch plug-in's joystick event, which no registry serves: only the axis
// that script_player's On_Joystick* handlers read.
using UnityEngine;

public class MovingJoystick {
	public Vector2 joystickAxis;
}
