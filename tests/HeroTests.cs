/*
 * Drives the hero script with simulated keys, joystick callbacks and touches. It covers walking,
 * jumping, ceilings, death, the timing of game over, checkpoints, the flag and castle finish,
 * camera and background following, and pickups. Most cases set up a level through Level, feed
 * input through Engine, step with Run, and check the loaded scene and script_player's static
 * fields. Those fields are static, so they outlive a scene load and show the outcome after the
 * change.
 */
using UnityEngine;
using Xunit;

public class HeroTests : Play {
	/// <summary>
	/// Builds a trigger box 1 wide and height tall whose bottom edge is always at -0.5. Height 1
	/// centres it at 0 and height 5 centres it at 2.
	/// </summary>
	static GameObject Trigger<T>(string name, float x, float height) where T : MonoBehaviour, new() {
		GameObject go = Program.Box(name, new Vector3(x, height / 2 - 0.5f, 1), new Vector3(1, height, 1), true);
		go.AddComponent<T>();
		return go;
	}

	[Fact]
	public void HeroWalksTurnsAndJumpsWithSoundAndParticle() {
		script_player hero = Level(() => { });
		// Tagged so that the later FindWithTag call can see the particle after the jump.
		hero.particleJump.gameObject.tag = "Particle";
		Run(0.2f);
		Engine.HoldKey("left");
		Run(0.5f);
		// Half a second of left must land between -3.1 and -2.5, about 6 units a second from x 0.
		Assert.InRange(hero.transform.position.x, -3.1f, -2.5f);
		// A negative x scale means the hero faces left.
		Assert.True(hero.transform.localScale.x < 0);
		Engine.ReleaseKey("left");
		Engine.HoldKey("right");
		Run(0.1f);
		Assert.True(hero.transform.localScale.x > 0);
		Engine.ReleaseKey("right");
		Engine.HoldKey("space");
		Run(0.2f);
		Assert.True(hero.transform.position.y > 1);
		Assert.True(hero.audio.isPlaying);
		Assert.NotNull(GameObject.FindWithTag("Particle"));
	}

	/// <summary>
	/// Releasing space after 0.1 s caps the top at 0.5 to 1.0. Holding it for 3 s, which outlasts
	/// the 0.8 s loop, reaches 1.3 to 1.7.
	/// </summary>
	[Theory]
	[InlineData(0.1f, 0.5f, 1.0f)]
	[InlineData(3, 1.3f, 1.7f)]
	public void ReleasingJumpWhileRisingHalvesTheClimb(float hold, float minTop, float maxTop) {
		script_player hero = Level(() => { });
		Run(0.2f);
		Engine.HoldKey("space");
		float top = 0;
		for (float t = 0; t < 0.8f; t += Program.frameTime) {
			// The key is released once t reaches hold. With hold 3 it is never released inside the
			// loop.
			if (t >= hold) Engine.ReleaseKey("space");
			Run(Program.frameTime);
			top = Mathf.Max(top, hero.transform.position.y);
		}
		Assert.InRange(top, minTop, maxTop);
	}

	[Fact]
	public void HoldingJumpJumpsAgainOnLandingAndACeilingPushesDown() {
		// The solid ceiling, 3 wide and centred at y 2, hangs over the hero's start.
		script_player hero = Level(() => Program.Box("ceiling", new Vector3(0, 2, 1), new Vector3(3, 1, 1), false));
		Run(0.2f);
		Engine.HoldKey("space");
		int jumps = 0, atCeiling = 0;
		bool wasUp = false;
		for (float t = 0; t < 1.5f; t += Program.frameTime) {
			Run(Program.frameTime);
			bool up = hero.transform.position.y > 0.1f;
			// A jump counts each time y crosses above 0.1 from below. Frames above 1 count as
			// reaching the ceiling, and only 1 to 15 of them are allowed.
			if (up && !wasUp) jumps++;
			wasUp = up;
			if (hero.transform.position.y > 1) atCeiling++;
		}
		Assert.InRange(atCeiling, 1, 15);
		Assert.True(jumps >= 3);
	}

	[Fact]
	public void JoystickAndJumpButtonMoveTheHeroUnlessControlIsTaken() {
		script_player hero = Level(() => { });
		Run(0.2f);
		// A joystick axis of -1 held for 0.3 s must carry him past -1.5.
		hero.On_JoystickMove(new MovingJoystick { joystickAxis = new Vector2 { x = -1 } });
		Run(0.3f);
		Assert.True(hero.transform.position.x < -1.5f);
		float left = hero.transform.position.x;
		hero.On_JoystickMove(new MovingJoystick { joystickAxis = new Vector2 { x = 1 } });
		Run(0.2f);
		Assert.True(hero.transform.position.x > left + 0.5f);
		hero.On_JoystickMoveEnd(null);
		// After the joystick stops, btn_jump alone must lift him above 0.5 within 0.2 s.
		hero.On_ButtonDown("btn_jump");
		Run(0.2f);
		Assert.True(hero.transform.position.y > 0.5f);
		float x = hero.transform.position.x;
		Run(1);
		// With inControl at 1, the joystick and the held right key are both ignored for 0.8 s.
		// Half a second later he has moved more than 1, so control returns without any further
		// input.
		hero.inControl = 1;
		hero.On_JoystickTouchStart(new MovingJoystick { joystickAxis = new Vector2 { x = 1 } });
		Engine.HoldKey("right");
		Run(0.8f);
		Assert.Equal(x, hero.transform.position.x, 3);
		Run(0.5f);
		Assert.True(hero.transform.position.x > x + 1);
	}

	[Fact]
	public void DeathTurnsTheHeroAndCountsOnce() {
		// Spikes at x 1, 1 tall, are reached within half a second of walking right.
		script_player hero = Level(() => Trigger<script_trap_spikes>("spikes2", 1, 1));
		Engine.HoldKey("right");
		Run(0.5f);
		Assert.True(hero.isDead);
		// Starting dead() again by hand must leave deadTime at 1. The hero is turned, with a
		// nonzero rotation z, and stops moving.
		hero.StartCoroutine(hero.dead());
		Assert.Equal(1, script_player.deadTime);
		Assert.NotEqual(0, hero.transform.rotation.z);
		float x = hero.transform.position.x;
		Run(1);
		Assert.Equal(x, hero.transform.position.x, 3);
	}

	/// <summary>
	/// After the death, space at 1.5 s does nothing. At 2.2 s either space or a touch loads
	/// scene_GameOver.
	/// </summary>
	[Theory]
	[InlineData("space", 1.5f, false)]
	[InlineData("space", 2.2f, true)]
	[InlineData("touch", 2.2f, true)]
	public void AfterDeathSpaceOrTouchEndsTheGameFromTwoSeconds(string input, float after, bool ends) {
		script_player hero = Level(() => Trigger<script_trap_spikes>("spikes2", 1, 1));
		Engine.HoldKey("right");
		while (!hero.isDead) Run(Program.frameTime);
		Run(after);
		if (input == "space") {
			Engine.HoldKey("space");
			Run(Program.frameTime);
			Engine.ReleaseKey("space");
		} else Engine.SetTouches(new Touch());
		// Two frames are run because LoadLevel only takes effect at the end of a frame.
		Run(Program.frameTime * 2);
		Assert.Equal(ends ? "scene_GameOver" : "scene_Test", Application.loadedLevelName);
	}

	[Fact]
	public void SixSecondsAfterDeathEndTheGameWhenTheKillerIsGone() {
		GameObject spikes = null;
		script_player hero = Level(() => spikes = Trigger<script_trap_spikes>("spikes2", 1, 1));
		Engine.HoldKey("right");
		while (!hero.isDead) Run(Program.frameTime);
		// Removing the spikes takes the killer away before the timed game over.
		Object.Destroy(spikes);
		Run(5.5f);
		Assert.Equal("scene_Test", Application.loadedLevelName);
		Run(0.6f);
		// Game over must not come by 5.5 s after the death, but must have come by 6.1 s.
		Assert.Equal("scene_GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void HeroRespawnsAtTheLastCheckpointAfterARetry() {
		GameObject checkpoint = null;
		script_player hero = Level(() => {
			checkpoint = Trigger<script_pickup_checkpoint>("checkpoint", 3, 1);
			checkpoint.AddComponent<script_pickup_properties>().soundItemPickUp = new AudioClip { length = 0.2f };
			checkpoint.AddComponent<AudioSource>();
		});
		Run(0.1f);
		// Until a checkpoint is met, lastCheckPoint holds (0, 0, 1).
		Assert.Equal(new Vector3(0, 0, 1), script_player.lastCheckPoint);
		Engine.HoldKey("right");
		Run(5);
		Assert.False(checkpoint.renderer.enabled);
		Assert.True(script_player.metFirstCheckPoint);
		Assert.Equal(new Vector3(3, 0, 1), script_player.lastCheckPoint);
		Assert.Equal("scene_GameOver", Application.loadedLevelName);
		Engine.ReleaseKey("right");
		Engine.HoldKey("space");
		Run(0.2f);
		// Space on the game-over screen retries, and the new Player stands at the checkpoint's x
		// of 3.
		Assert.Equal(3, Find<script_player>("Player").transform.position.x, 1);
	}

	[Theory]
	[InlineData(true, "scene_GameOver")]
	[InlineData(false, "scene_Test")]
	public void CastleWinsOnlyAfterTheFlagTookControl(bool flag, string scene) {
		script_player hero = Level(() => {
			// The flag is a thin trigger 5 tall at x 2. Once it takes control the hero is held at
			// exactly x 2.
			if (flag) Trigger<script_item_flag>("flag", 2, 5).transform.localScale = new Vector3(0.2f, 5, 1);
			Trigger<script_item_flagBlock>("flagBlock", 3, 1);
			Trigger<script_item_castle>("castle", 4.5f, 2);
		});
		Engine.HoldKey("right");
		for (float t = 0; hero.inControl <= 0 && t < 1; t += Program.frameTime) Run(Program.frameTime);
		if (flag) Assert.Equal(2, hero.transform.position.x, 3);
		Run(1);
		Assert.Equal(scene, Application.loadedLevelName);
		// win is set only when the flag took control before the castle was reached.
		Assert.Equal(flag, script_player.win);
	}

	[Fact]
	public void CameraFollowsTheHeroAboveTheMapFloorAndTheBackgroundsScroll() {
		GameObject front = null, back = null;
		script_player hero = Level(() => {
			front = Program.Box("bg", new Vector3(0, 0, 5), new Vector3(1, 1, 1), false);
			front.AddComponent<script_bg>();
			back = Program.Box("bg2", new Vector3(0, 0, 5), new Vector3(1, 1, 1), false);
			// Both backgrounds start at the origin. bg2 does not follow the camera and carries the
			// background sound.
			back.AddComponent<script_bg>().FollowCamera = false;
			back.AddComponent<AudioSource>();
			back.AddComponent<script_bg_sound>().bgSound = new AudioClip { length = 0.5f };
		});
		((script_CameraSmoothFollow)Camera.main.GetComponent(typeof(script_CameraSmoothFollow))).mapMinY = 2;
		Engine.HoldKey("right");
		Run(0.7f);
		Vector3 cam = Camera.main.transform.position;
		Assert.InRange(cam.x, hero.transform.position.x - 0.7f, hero.transform.position.x - 0.3f);
		Assert.Equal(2, cam.y, 2);
		Assert.Equal(cam.x / 1.5f, front.transform.position.x, 3);
		// The following background sits at cam.x / 1.5 and the other at the negative of that. A
		// camera at x 3 puts them at 2 and -2.
		Assert.Equal(-cam.x / 1.5f, back.transform.position.x, 3);
		Assert.True(back.audio.isPlaying);
	}

	[Fact]
	public void GemHidesAndHeartKillsTheHero() {
		GameObject gem = null;
		script_player hero = Level(() => {
			gem = Trigger<script_pickup_gem>("gem", 1, 1);
			gem.AddComponent<script_pickup_properties>();
			Trigger<script_pickup_heart>("heart", 3, 1).AddComponent<script_pickup_properties>();
		});
		Engine.HoldKey("right");
		Run(0.3f);
		Assert.False(gem.renderer.enabled);
		// The gem hides its renderer but keeps its collider enabled.
		Assert.True(gem.collider.enabled);
		Assert.False(hero.isDead);
		Run(0.3f);
		Assert.True(hero.isDead);
	}

	[Fact]
	public void PickupSoundPlaysOnceAtATime() {
		script_pickup_properties pickup = null;
		Level(() => {
			GameObject go = Program.Box("pickup", new Vector3(0, 5, 1), new Vector3(1, 1, 1), true);
			go.AddComponent<AudioSource>();
			pickup = go.AddComponent<script_pickup_properties>();
			pickup.soundItemPickUp = new AudioClip { length = 1 };
		});
		Run(0.1f);
		// A second call 0.5 s into the 1 s clip must not restart it. By 1.1 s the sound has ended,
		// whereas a restart would still be playing until 1.5 s.
		pickup.pickUpSound();
		Run(0.5f);
		pickup.pickUpSound();
		Run(0.6f);
		Assert.False(pickup.audio.isPlaying);
	}
}
