/*
 * Turns an Enemy-tagged object around when it enters this sensor. An enemy to the sensor's right
 * that is moving left, or to its left moving right, is heading toward the sensor's center and gets
 * changeDirection. An enemy already heading away is left alone.
 */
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
		if (other.tag == "Enemy") {
			script_enemy script_enemy = (script_enemy)other.GetComponent("script_enemy");
			if (script_enemy) {
				if (other.transform.position.x > transform.position.x && !script_enemy.movingRight) {
					script_enemy.changeDirection();
				} else if (other.transform.position.x < transform.position.x && script_enemy.movingRight) {
					script_enemy.changeDirection();
				}
			}
		}
    }

    public virtual void Main()
    {
    }
}
