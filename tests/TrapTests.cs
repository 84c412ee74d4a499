/*
 * Exercises the game's trap scripts by building small levels on top of the example level through
 * Level, attaching a trap script to a box, driving the hero with held keys and fixed-step frames,
 * and asserting on positions, renderer and collider state, audio and the hero's death flag. Block,
 * Trap, Monster and Orbiter build the recurring pieces. Trap also stores its body trigger in the
 * static sensor field, which later asserts read to see whether the trigger destroyed itself. Since
 * sensor is overwritten by each build, a test must call Trap or set sensor itself before asserting
 * on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TrapTests : Play {
	/// <summary>
	/// Every block is a unit cube at depth z 1, the depth the spawn-position checks below also
	/// expect.
	/// </summary>
	static GameObject Block(string name, float x, float y) {
		return Program.Box(name, new Vector3(x, y, 1), new Vector3(1, 1, 1), true);
	}

	/// <summary>
	/// Each row gives a trap script, the value written to isActive (read only by the spine and
	/// kill-block rows), and whether the hero should be dead after walking from x 0 into the block
	/// at x 2 for half a second.
	/// </summary>
	[Theory]
	[InlineData(typeof(script_trap_spikes), true, true)]
	[InlineData(typeof(script_trap_spin_fire_fireball), true, true)]
	[InlineData(typeof(script_trap_spineBlock_spine), true, true)]
	[InlineData(typeof(script_trap_spineBlock_spine), false, false)]
	[InlineData(typeof(script_trap_snowBall), true, true)]
	[InlineData(typeof(script_trap_spaceship), true, true)]
	[InlineData(typeof(script_trap_bullet), true, true)]
	[InlineData(typeof(script_trap_electric_ball), true, true)]
	[InlineData(typeof(script_trap_cloud), true, true)]
	[InlineData(typeof(script_water), true, true)]
	[InlineData(typeof(script_world), true, true)]
	[InlineData(typeof(script_kill_block), true, true)]
	[InlineData(typeof(script_kill_block), false, false)]
	public void TouchingADeadlyTrapKillsTheHero(Type trap, bool armed, bool dies) {
		// Declared outside the build lambda so the checks after the run can inspect the component
		// that was added.
		Component script = null;
		Material triggered = new Material();
		script_player hero = Level(() => {
			GameObject go = Block("trap", 2, 0);
			// Add goes through reflection because the script type arrives as a runtime Type rather
			// than a generic argument.
			script = Add(go, trap);
			// Only the branch matching the row's type runs; the cloud's triggeredMaterial is the
			// object later compared with Assert.Same.
			if (script is script_trap_spineBlock_spine) ((script_trap_spineBlock_spine)script).isActive = armed;
			if (script is script_kill_block) ((script_kill_block)script).isActive = armed;
			if (script is script_trap_snowBall) ((script_trap_snowBall)script).fallingSpeed = 0;
			if (script is script_trap_spaceship) ((script_trap_spaceship)script).endY = 10;
			if (script is script_trap_bullet) ((script_trap_bullet)script).explosionEffect = Program.Prefab("explosion");
			if (script is script_trap_electric_ball) ((script_trap_electric_ball)script).nucleus = new GameObject("nucleus");
			if (script is script_trap_cloud) ((script_trap_cloud)script).triggeredMaterial = triggered;
		});
		Engine.HoldKey("right");
		// Run advances whole frames of Program.frameTime until half a second is covered; the small
		// epsilon in Run keeps float drift from adding an extra frame.
		Run(0.5f);
		Assert.Equal(dies, hero.isDead);
		// A touched cloud is expected to show the triggered material, and a bullet to have hidden
		// its renderer.
		if (script is script_trap_cloud) Assert.Same(triggered, script.renderer.material);
		if (script is script_trap_bullet) Assert.False(script.renderer.enabled);
	}

	/// <summary>
	/// Checks happen at cumulative times of one frame, 0.1 s, 1.0 s, 1.5 s and 2.0 s, so changing
	/// any Run length shifts every later check.
	/// </summary>
	[Fact]
	public void MovingKillersFallRiseWrapJitterAndTurn() {
		GameObject snowBall = null, ship = null, bullet = null, ball = null, nucleus = null, spin = null;
		GameObject fireball = Program.Prefab("fireball");
		// The tag lets FindWithTag locate the fireball in the scene after the spinning trap uses
		// this prefab.
		fireball.tag = "Fireball";
		Level(() => {
			snowBall = Block("snowBall", 10, 5);
			snowBall.tag = "SnowBall";
			snowBall.AddComponent<script_trap_snowBall>();
			// A world-tagged block under the snowball at x 10; after 1.5 s the snowball is
			// expected below its start at y 5 but still above 4, and rotated.
			Block("world", 10, 0).tag = "world";
			ship = Block("ship", 14, 0);
			script_trap_spaceship s = ship.AddComponent<script_trap_spaceship>();
			s.speed = 2;
			s.endY = 3;
			// Starts at x 20, outside the startX 15 to endX 12 span; by 1.0 s its x must lie
			// within 12 to 15.
			bullet = Block("bullet", 20, 5);
			script_trap_bullet b = bullet.AddComponent<script_trap_bullet>();
			b.speed = 10;
			b.startX = 15;
			b.endX = 12;
			ball = Block("ball", -5, 5);
			nucleus = new GameObject("nucleus");
			// The nucleus begins exactly on the ball, so any offset measured later comes from the
			// electric ball's jitter, which must be nonzero yet within 0.2 on x and y.
			nucleus.transform.position = ball.transform.position;
			ball.AddComponent<script_trap_electric_ball>().nucleus = nucleus;
			// Spinning fire at (-5, 8) with length 3: one frame in, a fireball must sit at (-4.5,
			// 8, 1), and at 1.0 s at (-5, 8.5, 1), each 0.5 from the centre.
			spin = Block("spin", -5, 8);
			script_trap_spin_fire f = spin.AddComponent<script_trap_spin_fire>();
			f.length = 3;
			f.fireballPrefab = fireball;
		});
		// With t starting at 0, this loop runs exactly one frame.
		Run(Program.frameTime);
		Assert.True(Vector3.Distance(new Vector3(-4.5f, 8, 1), GameObject.FindWithTag("Fireball").transform.position) < 0.02f);
		// The spinning trap's own box is expected to hide its renderer once running.
		Assert.False(spin.renderer.enabled);
		// Brings the total elapsed time to 0.1 s for the jitter check.
		Run(0.1f - Program.frameTime);
		Vector3 jitter = nucleus.transform.position - ball.transform.position;
		Assert.True(jitter != Vector3.zero && Mathf.Abs(jitter.x) <= 0.2f && Mathf.Abs(jitter.y) <= 0.2f);
		Run(0.9f);
		Assert.True(Vector3.Distance(new Vector3(-5, 8.5f, 1), GameObject.FindWithTag("Fireball").transform.position) < 0.01f);
		Assert.InRange(bullet.transform.position.x, 12, 15);
		Run(0.5f);
		Assert.InRange(snowBall.transform.position.y, 4, 5);
		Assert.NotEqual(0, snowBall.transform.rotation.z);
		Run(0.5f);
		// The ship starts at y 0 with speed 2 and endY 3; at 2.0 s its y must round to 1 at one
		// decimal place.
		Assert.Equal(1, ship.transform.position.y, 1);
	}

	// A trap at (3, 3) with a body trigger child in the hero's path at x 1.
	static GameObject sensor;

	/// <summary>
	/// The sensor is positioned in world space at (1, 0, 1) and then parented, so it stays in the
	/// hero's path at x 1 while the trap itself sits at (3, 3); its triggerByBody target is the
	/// trap, which also carries script_trap_properties.
	/// </summary>
	static GameObject Trap(Type receiver, out Component script) {
		GameObject trap = Block("trap", 3, 3);
		trap.AddComponent<script_trap_properties>();
		script = Add(trap, receiver);
		sensor = Program.Box("sensor", new Vector3(1, 0, 1), new Vector3(0.5f, 1, 1), true);
		sensor.transform.parent = trap.transform;
		sensor.AddComponent<script_trap_triggerByBody>().target = trap;
		return trap;
	}

	/// <summary>
	/// Builds an enemy at (0, 0), with a left-right walking script only when walks is true, and
	/// registers it through Engine.Prefab before a spawning trap receives its transform.
	/// </summary>
	static GameObject Monster(bool walks) {
		script_enemy monster = EnemyTests.Enemy(walks ? typeof(script_enemy_move_Left_Right) : null, 0, 0);
		Engine.Prefab(monster.gameObject);
		return monster.gameObject;
	}

	/// <summary>
	/// For each receiver the hero walks right for 0.3 s across the sensor at x 1, the sensor must
	/// then be destroyed, and after another 1.2 s the receiver's effect is checked.
	/// </summary>
	[Theory]
	[InlineData(typeof(script_trap_questionBox))]
	[InlineData(typeof(script_trap_hiddenBox))]
	[InlineData(typeof(script_switch))]
	[InlineData(typeof(script_trap_createMonster))]
	[InlineData(typeof(script_trap_hiddenCreateMonster))]
	[InlineData(typeof(script_trap_triggerCreateMonster))]
	[InlineData(typeof(script_trap_deleteBlock))]
	[InlineData(typeof(script_trap_fallingCeil))]
	[InlineData(typeof(script_trap_fallingGround))]
	[InlineData(typeof(script_trap_flyOutSquid))]
	[InlineData(typeof(script_trap_opener))]
	[InlineData(typeof(script_trap_racket))]
	[InlineData(typeof(script_trap_spineBlock))]
	public void BodyTriggerSetsOffItsTrapOnceAndVanishes(Type receiver) {
		Component s = null;
		GameObject trap = null, a = null, b = null;
		Material after = new Material();
		Level(() => {
			trap = Trap(receiver, out s);
			// Block a at x 5 is parented to the trap, while b at x 7 stays at the root.
			a = Block("a", 5, 3);
			b = Block("b", 7, 3);
			a.transform.parent = trap.transform;
			if (s is script_trap_questionBox) ((script_trap_questionBox)s).afterTriggerBlock = after;
			if (s is script_trap_hiddenBox) ((script_trap_hiddenBox)s).afterTriggerBlock = after;
			// Raising the parent to z 3 would also carry its child sensor, so the next line puts
			// the sensor back at (1, 0, 1); after triggering, the hidden box is expected back at z
			// 1, solid and visible.
			if (s is script_trap_hiddenBox) trap.transform.position = new Vector3(3, 3, 3);
			if (s is script_trap_hiddenBox) sensor.transform.position = new Vector3(1, 0, 1);
			if (s is script_switch) ((script_switch)s).AfterMaterial = after;
			if (s is script_trap_createMonster) ((script_trap_createMonster)s).monster = Monster(false).transform;
			// With movingRight set, every spawned monster is later required to report movingRight
			// and a negative x scale.
			if (s is script_trap_createMonster) ((script_trap_createMonster)s).movingRight = true;
			if (s is script_trap_hiddenCreateMonster) ((script_trap_hiddenCreateMonster)s).monster = Monster(false).transform;
			if (s is script_trap_hiddenCreateMonster) ((script_trap_hiddenCreateMonster)s).movingRight = true;
			if (s is script_trap_triggerCreateMonster) ((script_trap_triggerCreateMonster)s).monster = Monster(false).transform;
			if (s is script_trap_triggerCreateMonster) ((script_trap_triggerCreateMonster)s).movingRight = true;
			if (s is script_trap_triggerCreateMonster) ((script_trap_triggerCreateMonster)s).targetPosition = a.transform;
			if (s is script_trap_deleteBlock) ((script_trap_deleteBlock)s).blocks = new[] { a, b };
			if (s is script_trap_fallingCeil) ((script_trap_fallingCeil)s).fallingCeil = new[] { a };
			// The ceiling piece a gets b as its kill block and the trap as its group; after
			// falling, a must be below y 0 and b's kill block active.
			if (s is script_trap_fallingCeil) a.AddComponent<script_trap_fallingCeil_ceil>().killBlock = b;
			if (s is script_trap_fallingCeil) ((script_trap_fallingCeil_ceil)a.GetComponent("script_trap_fallingCeil_ceil")).group = trap;
			if (s is script_trap_fallingCeil) b.AddComponent<script_kill_block>();
			if (s is script_trap_fallingGround) ((script_trap_fallingGround)s).fallingGround = new[] { a };
			if (s is script_trap_fallingGround) a.AddComponent<script_trap_fallingGround_ground>().group = trap;
			if (s is script_trap_opener) ((script_trap_opener)s).left = new[] { a };
			if (s is script_trap_opener) ((script_trap_opener)s).right = new[] { b };
			if (s is script_trap_racket) ((script_trap_racket)s).racket = a;
			if (s is script_trap_racket) a.AddComponent<script_trap_racket_touch>();
			if (s is script_trap_spineBlock) ((script_trap_spineBlock)s).spineBlock = a;
			if (s is script_trap_spineBlock) a.AddComponent<script_trap_spineBlock_spine>();
		});
		Engine.HoldKey("right");
		Run(0.3f);
		Engine.ReleaseKey("right");
		// Comparing with null uses the engine's equality, so a destroyed sensor compares equal to
		// null.
		Assert.True(sensor == null);
		Run(1.2f);
		// Traps that spawn nothing leave no Enemy-tagged object, and the bool test below then
		// skips the facing check.
		GameObject monster = GameObject.FindWithTag("Enemy");
		if (s is script_trap_questionBox || s is script_switch) Assert.Same(after, trap.renderer.material);
		if (s is script_trap_hiddenBox) Assert.True(trap.transform.position.z == 1 && !trap.collider.isTrigger && trap.renderer.enabled);
		// createMonster spawns one unit above the trap at (3, 3), hiddenCreateMonster 1.5 above,
		// and triggerCreateMonster at block a's position.
		if (s is script_trap_createMonster) Assert.Equal(new Vector3(3, 4, 1), monster.transform.position);
		if (s is script_trap_hiddenCreateMonster) Assert.Equal(new Vector3(3, 4.5f, 1), monster.transform.position);
		if (s is script_trap_triggerCreateMonster) Assert.Equal(a.transform.position, monster.transform.position);
		if (monster) Assert.True(((script_enemy)monster.GetComponent("script_enemy")).movingRight && monster.transform.localScale.x < 0);
		if (s is script_trap_deleteBlock) Assert.True(a == null && b == null);
		if (s is script_trap_fallingCeil) Assert.True(a.transform.position.y < 0 && ((script_kill_block)b.GetComponent("script_kill_block")).isActive);
		// Falling ground starts at y 3 and must end between -1 and 2.
		if (s is script_trap_fallingGround) Assert.InRange(a.transform.position.y, -1, 2);
		if (s is script_trap_flyOutSquid) Assert.True(trap.transform.position.y > 100);
		// The opener pushes each side one unit outward: a from x 5 to 4 and b from x 7 to 8.
		if (s is script_trap_opener) Assert.True(a.transform.position.x == 4 && b.transform.position.x == 8);
		if (s is script_trap_racket) Assert.True(a.renderer.enabled && ((script_trap_racket_touch)a.GetComponent("script_trap_racket_touch")).isActive);
		if (s is script_trap_spineBlock) Assert.True(a.renderer.enabled && ((script_trap_spineBlock_spine)a.GetComponent("script_trap_spineBlock_spine")).isActive);
	}

	/// <summary>
	/// The box sits at (0, 3) right above the hero, with a 0.2-high sensor just under it at y 1.2;
	/// the hero's peak must stay between 0.8 and 1.2.
	/// </summary>
	[Fact]
	public void HeadTriggerFiresOnlyWhileRisingAndHalvesTheClimb() {
		GameObject box = null;
		Material after = new Material();
		script_player hero = Level(() => {
			box = Block("box", 0, 3);
			box.AddComponent<script_trap_questionBox>().afterTriggerBlock = after;
			sensor = Program.Box("sensor", new Vector3(0, 1.2f, 1), new Vector3(1, 0.2f, 1), true);
			sensor.transform.parent = box.transform;
			sensor.AddComponent<script_trap_triggerByHead>().target = box;
		});
		Run(0.1f);
		Engine.HoldKey("space");
		float top = 0;
		// Space is held for the first 0.3 s of this one-second loop, and the hero's highest y is
		// sampled every frame.
		for (float t = 0; t < 1; t += Program.frameTime) {
			if (t >= 0.3f) Engine.ReleaseKey("space");
			Run(Program.frameTime);
			top = Mathf.Max(top, hero.transform.position.y);
		}
		Assert.Same(after, box.renderer.material);
		// The head sensor must be destroyed once it has fired, so a later jump could not trigger
		// it again.
		Assert.True(sensor == null);
		Assert.InRange(top, 0.8f, 1.2f);
	}

	[Fact]
	public void SwitchFiresOnceSoItsSoundDoesNotReplay() {
		GameObject go = null;
		Level(() => {
			go = Block("switch", 2, 0);
			go.AddComponent<AudioSource>();
			// A 0.2 s clip: it must be playing at 0.25 s, finished by 0.6 s, and not restart when
			// the hero walks back left over the switch.
			go.AddComponent<script_switch>().soundTrigger = new AudioClip { length = 0.2f };
		});
		Engine.HoldKey("right");
		Run(0.25f);
		Assert.True(go.audio.isPlaying);
		Run(0.35f);
		Assert.False(go.audio.isPlaying);
		Engine.ReleaseKey("right");
		Engine.HoldKey("left");
		Run(0.15f);
		Assert.False(go.audio.isPlaying);
	}

	/// <summary>
	/// Ceilings at x 10 and 14 each carry a kill block 0.6 below them; only the near one has
	/// world-tagged ground under it.
	/// </summary>
	[Fact]
	public void FallingCeilingStopsWhenAKillBlockMeetsTheWorld() {
		GameObject trap = null, near = null, far = null;
		Level(() => {
			trap = Trap(typeof(script_trap_fallingCeil), out Component s);
			near = Block("near", 10, 3);
			far = Block("far", 14, 3);
			((script_trap_fallingCeil)s).fallingCeil = new[] { near, far };
			foreach (GameObject ceil in new[] { near, far }) {
				script_trap_fallingCeil_ceil c = ceil.AddComponent<script_trap_fallingCeil_ceil>();
				c.group = trap;
				c.killBlock = Block("kill", ceil.transform.position.x, 2.4f);
				c.killBlock.transform.parent = ceil.transform;
				c.killBlock.AddComponent<script_kill_block>();
			}
			Block("ground", 10, 0).tag = "world";
		});
		Engine.HoldKey("right");
		Run(0.6f);
		// By 0.6 s the near ceiling must be destroyed, and after that the far ceiling's height
		// must not change.
		Assert.True(near == null);
		float y = far.transform.position.y;
		Run(0.5f);
		Assert.Equal(y, far.transform.position.y);
	}

	/// <summary>
	/// The pieces at x 10 and 14 stay at y 3 through 0.4 s; by 1.0 s the near one, above the
	/// script_world block at (10, 1), is gone, and the far one has dropped and then stays put.
	/// </summary>
	[Fact]
	public void FallingGroundFallsAfterTheDelayAndStopsWhenAPieceIsDestroyed() {
		GameObject near = null, far = null;
		Level(() => {
			GameObject trap = Trap(typeof(script_trap_fallingGround), out Component s);
			near = Block("near", 10, 3);
			far = Block("far", 14, 3);
			((script_trap_fallingGround)s).fallingGround = new[] { near, far };
			near.AddComponent<script_trap_fallingGround_ground>().group = trap;
			far.AddComponent<script_trap_fallingGround_ground>().group = trap;
			Block("world", 10, 1).AddComponent<script_world>();
		});
		Engine.HoldKey("right");
		Run(0.4f);
		Assert.Equal(3, far.transform.position.y);
		Run(0.6f);
		Assert.True(near == null);
		float y = far.transform.position.y;
		Assert.True(y < 3);
		Run(0.5f);
		Assert.Equal(y, far.transform.position.y);
	}

	/// <summary>
	/// The spawned walker is placed at the target at x 9 facing right, with an Obstacle-tagged
	/// block at x 11; after 2 s it must be heading left somewhere between x 6 and 10.5.
	/// </summary>
	[Fact]
	public void SpawnedMonsterTurnsAtAnObstacleThroughItsOwnChild() {
		GameObject target = null;
		Level(() => {
			Trap(typeof(script_trap_triggerCreateMonster), out Component s);
			target = new GameObject("target");
			target.transform.position = new Vector3(9, EnemyTests.onFloor, 1);
			((script_trap_triggerCreateMonster)s).targetPosition = target.transform;
			((script_trap_triggerCreateMonster)s).monster = Monster(true).transform;
			((script_trap_triggerCreateMonster)s).movingRight = true;
			Block("obstacle", 11, 0).tag = "Obstacle";
		});
		Engine.HoldKey("right");
		Run(2);
		script_enemy monster = (script_enemy)GameObject.FindWithTag("Enemy").GetComponent("script_enemy");
		Assert.False(monster.movingRight);
		Assert.InRange(monster.transform.position.x, 6, 10.5f);
	}

	/// <summary>
	/// The trap's own collider is disabled and it is moved to (3, 0), so only the racket block at x
	/// 3 touches the hero.
	/// </summary>
	[Fact]
	public void RacketKnocksTheHeroBackOnce() {
		GameObject racket = null;
		script_player hero = Level(() => {
			GameObject trap = Trap(typeof(script_trap_racket), out Component s);
			trap.transform.position = new Vector3(3, 0, 1);
			trap.collider.enabled = false;
			racket = Block("racket", 3, 0);
			racket.transform.parent = trap.transform;
			racket.AddComponent<script_trap_racket_touch>();
			((script_trap_racket)s).racket = racket;
		});
		Engine.HoldKey("right");
		// 9 is a sentinel above any x reached; least then records the lowest x seen once the hero
		// has passed x 2.
		float least = 9;
		for (float t = 0; t < 1.5f; t += Program.frameTime) {
			Run(Program.frameTime);
			if (hero.transform.position.x > 2) least = Mathf.Min(least, hero.transform.position.x);
			// Once past x 4, the hero must stay above its recorded minimum, so a second knock-back
			// would fail here.
			if (least < 9) Assert.True(hero.transform.position.x < 4 || hero.transform.position.x > least);
		}
		// The knock-back must have driven the hero back below x 2.2, and he must end past x 4.
		Assert.True(least < 2.2f);
		Assert.True(hero.transform.position.x > 4);
	}

	[Fact]
	public void ElectricBallLoopsThroughItsWaypoints() {
		GameObject ball = null;
		GameObject[] pos = null;
		Level(() => {
			ball = Block("ball", -1, 5);
			// Waypoints at (0, 5), (2, 5) and (2, 7); the ball starts off the path at (-1, 5).
			pos = new[] { Block("p0", 0, 5), Block("p1", 2, 5), Block("p2", 2, 7) };
			script_trap_electric e = new GameObject("electric").AddComponent<script_trap_electric>();
			e.electricBall = ball;
			e.pos = pos;
		});
		float[] nearest = { 9, 9, 9 };
		for (float t = 0; t < 3; t += Program.frameTime) {
			Run(Program.frameTime);
			for (int i = 0; i < 3; i++) nearest[i] = Mathf.Min(nearest[i], Vector3.Distance(ball.transform.position, pos[i].transform.position));
			// After 2.5 s the ball is expected to stay within the waypoints' x range of 0 to 2.
			if (t > 2.5f) Assert.True(ball.transform.position.x >= 0 && ball.transform.position.x <= 2);
		}
		Assert.All(nearest, d => Assert.True(d < 0.01f));
		// The first waypoint block must end up hidden and without an enabled collider.
		Assert.False(pos[0].renderer.enabled || pos[0].collider.enabled);
	}

	/// <summary>
	/// The laser prefab's y scale is set to laserHeight; the orbiter moves between y 0 and 3 at
	/// speed 2, starting downward.
	/// </summary>
	static GameObject Orbiter(float x, float y, float laserHeight) {
		GameObject laser = Program.Prefab("laser");
		laser.tag = "Laser";
		laser.transform.localScale = new Vector3(1, laserHeight, 1);
		laser.AddComponent<Collider>().isTrigger = true;
		laser.AddComponent<script_trap_laser>();
		GameObject go = Program.Box("orbiter", new Vector3(x, y, 1), new Vector3(1, 1, 1), true);
		script_trap_orbiter orbiter = go.AddComponent<script_trap_orbiter>();
		orbiter.laserObject = laser;
		orbiter.speed = 2;
		orbiter.startY = 0;
		orbiter.endY = 3;
		orbiter.movingUp = false;
		return go;
	}

	/// <summary>
	/// From (5, 2) the orbiter must be between y 0.3 and 0.5 after 1 s, have positive x scale with
	/// the hero at x 0, and have fired; by 3 s the hero is dead and hidden, and by 6 s no laser
	/// remains.
	/// </summary>
	[Fact]
	public void OrbiterFiresABeamThatTravelsKillsAndEnds() {
		GameObject orbiter = null;
		script_player hero = Level(() => orbiter = Orbiter(5, 2, 1));
		Run(1);
		Assert.InRange(orbiter.transform.position.y, 0.3f, 0.5f);
		Assert.True(orbiter.transform.localScale.x > 0);
		Assert.NotNull(GameObject.FindWithTag("Laser"));
		Run(2);
		Assert.True(hero.isDead);
		Assert.False(hero.renderer.enabled);
		Run(3);
		Assert.Null(GameObject.FindWithTag("Laser"));
	}

	/// <summary>
	/// Distinct laser objects are collected each frame: at most one before 2.9 s and exactly two by
	/// 3.9 s; the orbiter must end with negative x scale.
	/// </summary>
	[Fact]
	public void OrbiterFacesTheHeroAndWaitsThreeSecondsBetweenShots() {
		GameObject orbiter = null;
		Level(() => orbiter = Orbiter(-7.5f, 0.3f, 0.3f));
		HashSet<GameObject> lasers = new HashSet<GameObject>();
		for (float t = 0; t < 3.9f; t += Program.frameTime) {
			Run(Program.frameTime);
			GameObject laser = GameObject.FindWithTag("Laser");
			if (laser) lasers.Add(laser);
			if (t < 2.9f) Assert.True(lasers.Count <= 1);
		}
		Assert.Equal(2, lasers.Count);
		Assert.True(orbiter.transform.localScale.x < 0);
	}

	/// <summary>
	/// The push trap starts at z 3 and must be between z 1.2 and 1.8 after 2.5 s while the hero at
	/// x 0 is still alive; the hero is then placed on it at (3, 0, 1).
	/// </summary>
	[Fact]
	public void PushPumpsAndItsHitKillsWithAFlyOutAndBrokenGlass() {
		GameObject push = null, flyOut = Program.Prefab("flyOut"), glass = Program.Prefab("glass");
		flyOut.tag = "FlyOut";
		glass.tag = "Glass";
		script_player hero = Level(() => {
			push = Program.Box("push", new Vector3(3, 0, 3), new Vector3(0.5f, 0.5f, 1), true);
			script_trap_push p = push.AddComponent<script_trap_push>();
			p.flyOutSample = flyOut;
			p.brokenGlass = glass;
		});
		Run(2.5f);
		Assert.InRange(push.transform.position.z, 1.2f, 1.8f);
		Assert.False(hero.isDead);
		hero.transform.position = new Vector3(3, 0, 1);
		Run(2);
		Assert.True(hero.isDead);
		Assert.False(hero.renderer.enabled);
		Assert.NotNull(GameObject.FindWithTag("FlyOut"));
		Run(2);
		Assert.NotNull(GameObject.FindWithTag("Glass"));
	}

	/// <summary>
	/// The hole is at (2, 0.5); the hero walks right until inControl turns positive or a second
	/// passes, and his distance to the hole at that moment is the baseline.
	/// </summary>
	[Fact]
	public void BlackholePullsTheHeroInShrinkingAndKillsHimAfterTwoSeconds() {
		GameObject hole = null;
		script_player hero = Level(() => (hole = Block("hole", 2, 0.5f)).AddComponent<script_trap_blackhole>());
		Engine.HoldKey("right");
		for (float t = 0; hero.inControl <= 0 && t < 1; t += Program.frameTime) Run(Program.frameTime);
		float distance = Vector3.Distance(hero.transform.position, hole.transform.position);
		Run(1);
		// After another second he must be over 0.3 closer, shrunk below 0.6 in y and still alive;
		// by 2.1 s he is dead and hidden, and the hole rotated.
		Assert.True(Vector3.Distance(hero.transform.position, hole.transform.position) < distance - 0.3f);
		Assert.True(hero.transform.localScale.y < 0.6f);
		Assert.False(hero.isDead);
		Run(1.1f);
		Assert.True(hero.isDead);
		Assert.False(hero.renderer.enabled);
		Assert.NotEqual(0, hole.transform.rotation.z);
	}

	/// <summary>
	/// After 0.1 s exactly one of the two pads must be red and pad one's material colour must match
	/// its own colour field.
	/// </summary>
	[Fact]
	public void TeleportGroupDealsColoursAndTargetsAndAPadMovesTheHero() {
		GameObject one = null, two = null;
		script_player hero = Level(() => {
			one = Block("one", 2, 0);
			two = Block("two", 4, 0);
			script_trap_teleport_group group = new GameObject("group").AddComponent<script_trap_teleport_group>();
			group.teleport_1 = one;
			group.teleport_2 = two;
			group.correctPosition = Block("correct", 8, 3).transform;
			group.wrongPosition = Block("wrong", 12, 3).transform;
			one.AddComponent<script_trap_teleport>().targetPosition = new GameObject("target1").AddComponent<Renderer>().transform;
			two.AddComponent<script_trap_teleport>().targetPosition = new GameObject("target2").AddComponent<Renderer>().transform;
		});
		Run(0.1f);
		script_trap_teleport pad = (script_trap_teleport)one.GetComponent("script_trap_teleport");
		bool correct = pad.color.Equals(Color.red);
		Assert.NotEqual(correct, ((script_trap_teleport)two.GetComponent("script_trap_teleport")).color.Equals(Color.red));
		Assert.Equal(pad.color, one.renderer.material.color);
		Engine.HoldKey("right");
		Run(0.2f);
		// Walking right for 0.2 s onto pad one must land the hero within 0.5 past the correct
		// position at x 8 if that pad is red, otherwise past the wrong one at x 12.
		Assert.InRange(hero.transform.position.x, correct ? 8 : 12, correct ? 8.5f : 12.5f);
	}
}
