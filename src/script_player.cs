/*
 * Runs the player. Update turns keyboard, space and the joystick and button callbacks into
 * velocity, applies a ceiling push and gravity, then moves the CharacterController. It flips
 * localScale.x to face the direction of travel. Static level, checkpoint, death count and win
 * survive scene loads, so Start can respawn at lastCheckPoint. A positive inControl blocks input.
 * dead() locks control and leads to scene_GameOver. Pause and Resume switch Time.timeScale and
 * move pauseScreen onto the camera or away from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class script_player : MonoBehaviour {
	public string setLevel = null;
	public Transform startPoint;

	//mobile / moving joystick
	public float walkSpeed = 6.0f; // walking speed
	public float jumpSpeed = 8.0f; // jumping speed

	public float gravity = 20.0f;
	static public string level; //current level
	static public bool metFirstCheckPoint = false;
	static public Vector3 lastCheckPoint;
	static public int deadTime = 0;

	public int moveDirection = 1;

	static public bool win = false;
	public Vector3 velocity = Vector3.zero; // move and jump and fall with the vel
	private float afterHitForceDown = 2.0f; //when hit the ceiling, get force down

	public AudioClip soundJump;
	public AudioClip soundDie;
	private float soundRate ;
	private float soundDelay ;
	public void PlaySound(object soundName , float soundDelay)
	{
		soundRate = Time.time + soundDelay;
		audio.clip = (AudioClip)soundName;
		audio.Play();
	}

	public Transform particleJump;
	
	public void  Start (){
		// level is static and is written only when setLevel is non-empty, so other scenes keep the
		// earlier name, which restart reloads.
		if(!string.IsNullOrEmpty(setLevel))
			level = Application.loadedLevelName;
		wantToJump = false;

		//make small
		var scale = transform.localScale;
		// Shrinks both axes to 90% on every spawn; the x sign set in the editor is kept.
		scale.x = transform.localScale.x * 0.9f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = transform.localScale.y * 0.9f;
		transform.localScale = scale;

		controller = (CharacterController)GetComponent(typeof(CharacterController));
		// A reached checkpoint wins over startPoint; otherwise the start point becomes the first
		// checkpoint.
		if(metFirstCheckPoint)
			transform.position = lastCheckPoint;
		else if(startPoint != null){
			transform.position = startPoint.position;
			lastCheckPoint = startPoint.position;
		}

		// Needs an object tagged MainCamera; ShowPause and HidePause position pauseScreen from it.
		cam = GameObject.FindGameObjectWithTag("MainCamera").camera;
	}
	
	public void  Update (){
		// control player script
		
		var p = transform.position;
		// z is pinned to 1 each frame, so movement stays on one depth plane.
		p.z = 1;
		transform.position = p;
		
		
		if (isDead) {
			this.deadTimer += Time.deltaTime;
			// After death, a touch or space skips ahead from 2 seconds on, and at 6 seconds the
			// game-over scene loads regardless.
			if (this.deadTimer >= 6) {
				print("Player: I think freezed");
				Application.LoadLevel("scene_GameOver");
			}else if (this.deadTimer >= 2) {
				if (Input.touchCount > 0 || Input.GetKeyUp("space")) {
					Application.LoadLevel("scene_GameOver");
				}
			}
		}else {
			// A positive inControl counts down and blocks input; the 9999 set by noControl lasts
			// about 2.8 hours.
			if(inControl > 0){
				inControl -= Time.deltaTime;
			}
			
			if(inControl <= 0){
				// On the ground velocity is rebuilt, dropping leftover fall speed; in the air only
				// x is replaced. In both branches the joystick flags fill in only when the
				// keyboard axis reads exactly 0.
				if (controller.isGrounded) {
					//get input from keyboard
					if(canKeyboardControllLeftRight)
						velocity = new Vector3(Input.GetAxis("Horizontal"), 0, 0);
					else velocity = new Vector3(0, 0, 0);
					//get input from mobile
					if(velocity.x == 0)
						if(movingLeft)
							velocity = new Vector3( -1, 0, 0);
						else if(movingRight)
							velocity = new Vector3( 1, 0, 0);
					// Rotation maps the direction to world space, then walkSpeed scales it: axis 1
					// with walkSpeed 6 gives 6 units per second.
					velocity = transform.TransformDirection(velocity);
					velocity *= walkSpeed;
					
					if(Input.GetKeyDown("space")){
						wantToJump = true;
					}
					
					if(Input.GetKeyUp("space")){
						wantToJump = false;
					}
					// wantToJump stays true while space or the jump button is held, so a held jump
					// relaunches on each landing and spawns particleJump half a unit below.
					if(wantToJump){
						velocity.y = jumpSpeed;
						PlaySound (soundJump,0);
						
						var position = new Vector3(transform.position.x, transform.position.y - 0.5f, transform.position.z);
						Instantiate(particleJump, position, transform.rotation);
					}
					
				}else {
					//get input from keyboard
					if(canKeyboardControllLeftRight)
						velocity.x = Input.GetAxis("Horizontal");
					else velocity.x = 0f;
					//get input from mobile
					if(velocity.x == 0)
						if(movingLeft)
							velocity.x = -1;
						else if(movingRight)
							velocity.x = 1;
					
					if(Input.GetKeyDown("space")){
						wantToJump = true;
					}
					
					if(Input.GetKeyUp("space")){
						wantToJump = false;
						// Releasing jump while rising halves the upward speed for a shorter hop (8
						// becomes 4); a fall is left alone.
						if(velocity.y > 0)
							velocity.y = velocity.y/2;
					}
					
					// In the air x is in world units, with no rotation applied.
					velocity.x = velocity.x * walkSpeed;
				}
				
				// Facing flips only when the sign changes; x of 0 keeps the last facing, and Abs
				// keeps the 0.9 magnitude.
				if(velocity.x > 0 && moveDirection == -1){
					moveDirection = 1;
					var scale = transform.localScale;scale.x = Mathf.Abs(transform.localScale.x);transform.localScale = scale;
				}else if(velocity.x < 0 && moveDirection == 1){
					moveDirection = -1;
					var scale = transform.localScale;scale.x = -Mathf.Abs(transform.localScale.x);transform.localScale = scale;
				}
			}
			// This runs whenever the player is alive, even with control locked, so a locked player
			// still falls and moves.
			if ((controller.collisionFlags & CollisionFlags.Above) != 0)
				velocity.y = -afterHitForceDown;
			
			// With gravity 20 and a 0.02 s frame, y speed drops by 0.4.
			velocity.y = velocity.y - (gravity * Time.deltaTime);
			
			controller.Move(velocity * Time.deltaTime);
			
			
			
			// At scale 0 Update still runs but deltaTime is 0, so nothing moves while Escape can
			// still resume.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				if (Time.timeScale == 0)
					Resume();
				else
					Pause();
			}
		}
	}
	
	
	/// <summary>
	/// Launches at once with one controller move, without checking isGrounded or inControl.
	/// </summary>
	public void jump(){
		velocity.y = jumpSpeed;
		controller.Move(velocity * Time.deltaTime);
		PlaySound (soundJump,0);
	}
	
	public bool isDead = false;
	public float inControl = 0f; //when first create dont allow user control until the last cutscene for create player effect / not use now
	public float deadTimer = 0f; //time after dead game over
	
	public IEnumerator dead (){
		// A second call ends here, so deadTime counts each death once.
		if (isDead) {
			yield break;
		}
		PlaySound (soundDie,0);
		isDead = true;
		// noControl sets the same lock and also clears the move and jump flags.
		inControl = 9999;
		noControl();
		deadTime ++;
		// A 90-degree turn about z lays the player on its side.
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
		
		// WaitForSeconds runs on scaled time, so pausing delays the game-over load.
		yield return new WaitForSeconds (4);
		
		GameOver();
	}	

	public void GameOver(){
		Application.LoadLevel("scene_GameOver");
	}

	public void disappear(){
		renderer.enabled = false;
	}

	public void noControl(){
		inControl = 9999;
		movingLeft = false;
		movingRight = false;
		wantToJump = false;
	}
	
	public bool movingRight = false;
	public bool movingLeft = false;
	
	public bool wantToJump = false;

	public bool canKeyboardControllLeftRight = true;

	private CharacterController controller;
	
	public int getDeadTime (){
		return deadTime;
	}
	
	public void On_JoystickTouchStart (MovingJoystick move)
	{
		// A touch sets only one flag and leaves the other; On_JoystickMove then makes them
		// exclusive.
		if(inControl > 0)return;
		//user touch the joystick
		if(move.joystickAxis.x > 0)
			movingRight = true;
		else if(move.joystickAxis.x < 0)
			movingLeft = true;
			
	}
	
	public void On_JoystickMoveStart (MovingJoystick move)
	{
	}
	
	public void On_JoystickMove (MovingJoystick move)
	{
		if(inControl > 0)return;
		//while is moving left or right
		if(move.joystickAxis.x > 0){
			movingRight = true;
			movingLeft = false;
		}else if(move.joystickAxis.x < 0){
			movingLeft = true;
			movingRight = false;
		}
	}
	
	public void On_JoystickMoveEnd (MovingJoystick move)
	{
		// Releasing the joystick clears both directions unless control is locked.
		if(inControl > 0)return;
		movingLeft = false;
		movingRight = false;
	}
	
	public void On_JoystickTap (MovingJoystick move)
	{
	}
	
	public void On_JoystickDoubleTap (MovingJoystick move)
	{
	}
	
	public void On_JoystickTouchUp(MovingJoystick move)
	{
	}
	
	
	//JUMP BUTTON
	public void On_ButtonDown (string buttonName)
	{
		if(inControl > 0)return;
		if(buttonName == "btn_jump")
			wantToJump = true;
	}
	
	public void On_ButtonPress (string buttonName)
	{
		// Pause is not gated by inControl, so it works while dead or caught.
		if(buttonName == "btn_pause"){
			Pause();
		}
	}
	
	public void On_ButtonUp (string buttonName)
	{
		if(inControl > 0)return;
		if(buttonName == "btn_jump"){
			wantToJump = false;
			// Same jump cut as releasing space: upward speed is halved.
			if(velocity.y > 0)
				velocity.y = velocity.y/2;
		}
	}
	
	public GameObject pauseScreen;
	public void Pause(){
		Time.timeScale = 0;
		ShowPause();
	}
	
	public void Resume(){
		Time.timeScale = 1;
		HidePause();
	}
	
	public void ShowPause (){
		// Centres pauseScreen on the camera's x and y while keeping its own z, so it shows
		// wherever the camera has scrolled.
		var position = pauseScreen.transform.position;
		position.x = cam.transform.position.x;
		pauseScreen.transform.position = position;
		position = pauseScreen.transform.position;
		position.y = cam.transform.position.y;
		pauseScreen.transform.position = position;
	}

	public void HidePause (){
		var position = pauseScreen.transform.position;
		// Parks pauseScreen 100 units above the camera, out of view, leaving x unchanged.
		position.y = cam.transform.position.y + 100;
		pauseScreen.transform.position = position;
	}
	
	
	//camera detect only
	public Camera cam;
}
