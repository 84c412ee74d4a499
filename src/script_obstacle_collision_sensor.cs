using UnityEngine;

[System.Serializable]
public class script_obstacle_collision_sensor : MonoBehaviour
{
    public ObstacleInstruction instruction = ObstacleInstruction.moveBack;

    public script_obstacle_collision_sensor()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		// Turns an enemy around only when it is heading toward the sensor, so an enemy already
		// walking away keeps going.
		script_enemy other2 ;
		if (other.tag == "Enemy") {
			other2 = (script_enemy)other.GetComponent("script_enemy");
			if (other2) {
				if (other.transform.position.x > transform.position.x && !other2.movingRight) {
					other2.changeDirection();
				} else if (other.transform.position.x < transform.position.x && other2.movingRight) {
					other2.changeDirection();
				}
			}
		}
    }

    public virtual void Main()
    {
    }
}
