/*
 * Moves electricBall at a constant speed around the pos markers in order, looping back to the
 * first. Start hides and disables every marker, then times the first leg. pos needs at least one
 * element.
 */
using UnityEngine;

public class script_trap_electric : MonoBehaviour {
	public GameObject electricBall;
	public GameObject[] pos;
	private int currentTarget = 0;
	private Vector3 startPos;
	
	private float startTime;
	private float duration;
	private float speed;
	// Use this for initialization
	
	public script_trap_electric()
	{
		duration = 1;
		speed = 3.5f;
	}
	
	void Start () {
		startTime = Time.time;
		startPos = electricBall.transform.position;
		
		// Duration is calculated with speed and traveling distance
		duration = Vector3.Distance(startPos, pos[currentTarget].transform.position) / speed;
		
		// Hide every pos indicator
		foreach (GameObject p in pos)
		{
			p.renderer.enabled = false;
			p.collider.enabled = false;
		}
	}
	
	
	public void changePos()
	{
		startPos = pos[currentTarget].transform.position;
		// The modulo wraps the index: with three markers, target 2 goes back to 0.
		currentTarget = (currentTarget + 1) % pos.Length;
	    duration = Vector3.Distance(startPos, pos[currentTarget].transform.position) / speed;
		startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		// Lerp clamps its fraction to 1, so the ball lands on the target and the check below
		// advances the leg.
		electricBall.transform.position = Vector3.Lerp(startPos, pos[currentTarget].transform.position, (Time.time - startTime) / duration);
		if(electricBall.transform.position == pos[currentTarget].transform.position)
		{
			changePos();
		}
	}
}
