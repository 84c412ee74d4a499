/*
 * Jitters the nucleus child around the ball's centre and kills a player that touches the ball.
 * Every 0.06 seconds, x and y each get a new random offset between -0.2 and 0.2; z is left
 * unchanged.
 */
using UnityEngine;

public class script_trap_electric_ball : MonoBehaviour {
	// Children
	public GameObject nucleus;
	
	// Deplacer le noyau electrique aléatoirement
	public float renewPosTimer;
	private float renewInterval;
	
	public script_trap_electric_ball()
	{
		renewInterval = 0.06f;
	}
	
	
	// Use this for initialization
	void Start () {
		// Start overwrites any inspector value of renewPosTimer with the 0.06 interval.
		renewPosTimer = renewInterval;
	}
	
	// Update is called once per frame
	void Update () {
		renewPosTimer = renewPosTimer - Time.deltaTime;
		if(renewPosTimer <= 0)
		{
			Vector3 position = nucleus.transform.position;
			position.x = transform.position.x + Random.Range(-0.2f, 0.2f);
			nucleus.transform.position = position;
			
			position = nucleus.transform.position;
			position.y = transform.position.y + Random.Range(-0.2f, 0.2f);
			nucleus.transform.position = position;
			
			// The timer is reset, not carried over, so any overshoot below zero is dropped.
			renewPosTimer = renewInterval;
		}
	}
	
	
	public void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			script_player script_player = (script_player) other.GetComponent("script_player");
			if(script_player) StartCoroutine(script_player.dead());
		}
	}
}
