/*
 * Turns the parent enemy around when this child trigger touches an Obstacle lying in the direction
 * the enemy is walking. Obstacles behind the enemy leave its direction unchanged.
 */
using UnityEngine;

[System.Serializable]
public class script_enemy_collision : MonoBehaviour
{
    private script_enemy self;

    public script_enemy_collision()
    {
    }

    public virtual void Start()
    {
		self = (script_enemy)transform.parent.GetComponent("script_enemy");	
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
		if (other.tag == "Obstacle") {
			if (self) {
				if ((other.transform.position.x > transform.position.x) && (self.movingRight)) {
					self.changeDirection();
				} else if ((other.transform.position.x < transform.position.x) && (!self.movingRight)) {
					self.changeDirection();
				}
			}
		}
    }

    public virtual void Main()
    {
    }
}
