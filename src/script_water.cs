/*
 * Kills what falls into the water. A Player-tagged object gets its death coroutine started, and an
 * Enemy-tagged object is destroyed through dead when willKillByWater is set. An Enemy without
 * script_enemy logs a message instead.
 */
using UnityEngine;

[System.Serializable]
public class script_water : MonoBehaviour
{
    public script_water()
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
		if (other.tag == "Player") {
			script_player script_player = (script_player)other.GetComponent("script_player");
			if (script_player) {
				StartCoroutine(script_player.dead());
			}
		} else if (other.tag == "Enemy") {
			script_enemy script_Enemy = (script_enemy)other.GetComponent("script_enemy");
			if (script_Enemy) {
				if (script_Enemy.willKillByWater)
					script_Enemy.dead();
			} else {
				print ("An Enemy did not implement script Enemy!!");
			}
		}
    }

    public virtual void Main()
    {
    }
}
