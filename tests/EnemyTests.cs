/*
 * Runs the enemy scripts through short simulated stretches and checks what happens: stomping,
 * water and world zones, walking patterns, falling off a ledge, turning at obstacles, the ghost,
 * the bomb, and the chameleon and UFO catches. Each test passes Level a setup action that adds
 * enemies through the Enemy helper, then advances time with Run. It then checks positions, scales,
 * velocities and flags. An enemy that has been removed compares equal to null, so `enemy == null`
 * checks whether it ended. The hero's horizontal input comes from held arrow keys, which
 * Input.GetAxis turns into -1, 0 or 1.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemyTests : Play {
	// An enemy as a prefab holds it: the root tagged Enemy with script_enemy, its movement script
	// and a controller, and script_enemy_collision on a child in front.
	internal static script_enemy Enemy(Type pattern, float x, float y) {
		GameObject go = new GameObject("enemy");
		go.tag = "Enemy";
		// Every enemy goes on layer 8. Physics.Ignored compares the layer pair of both colliders,
		// so one ignored 8-with-8 pair lets all enemies pass through each other.
		go.layer = 8;
		go.transform.position = new Vector3(x, y, 1);
		go.AddComponent<Renderer>();
		go.AddComponent<CharacterController>();
		script_enemy enemy = go.AddComponent<script_enemy>();
		enemy.jumpSpeed = 8;
		// With a null pattern the enemy gets no movement script, which the stomp and water cases
		// need.
		if (pattern != null) Add(go, pattern);
		// The true argument makes the box a trigger, as in every sensor box here. It sits 0.6 left
		// of the root at the same height.
		GameObject front = Program.Box("front", new Vector3(x - 0.6f, y, 1), new Vector3(0.2f, 0.5f, 1), true);
		front.transform.parent = go.transform;
		front.AddComponent<script_enemy_collision>();
		return enemy;
	}

	/// <summary>
	/// This is the start height for enemies at floor level. The ledge case adds 2 to it for a ledge
	/// box centred at y 1.
	/// </summary>
	internal const float onFloor = -0.07f;

	/// <summary>
	/// In the first row a stomp ends a killable enemy and the hero lives. In the second a stomp on
	/// an unkillable enemy kills the hero. In the third, walking into a killable enemy still kills
	/// him.
	/// </summary>
	[Theory]
	[InlineData(true, true, true, false)]
	[InlineData(true, false, false, true)]
	[InlineData(false, true, false, true)]
	public void StompKillsAKillableEnemyElseTheHeroDies(bool stomp, bool killable, bool enemyEnds, bool heroDies) {
		script_enemy enemy = null;
		// The setup action assigns enemy, so enemy is set only after Level has run that action.
		script_player hero = Level(() => enemy = Enemy(null, 2, onFloor));
		enemy.willKillByPlayer = killable;
		Run(0.1f);
		// For a stomp the hero is put 1.5 above the enemy at x 2 so he falls onto it. Otherwise
		// holding right walks him into it from his start.
		if (stomp) hero.transform.position = new Vector3(2, 1.5f, 1);
		else Engine.HoldKey("right");
		Run(0.5f);
		Assert.Equal(enemyEnds, enemy == null);
		Assert.Equal(heroDies, hero.isDead);
		// After a stomp the hero must still be above 0.6 half a second later, so he did not end at
		// floor height.
		if (enemyEnds) Assert.True(hero.transform.position.y > 0.6f);
	}

	[Fact]
	public void EnemiesShrinkFaceTheirWayAndPassThroughTheirOwnLayer() {
		script_enemy a = null, b = null;
		Level(() => {
			a = Enemy(typeof(script_enemy_move_Left_Right), 3, onFloor);
			a.movingRight = true;
			b = Enemy(typeof(script_enemy_move_Left_Right), 5, onFloor);
		});
		Run(0.1f);
		// Both enemies are scaled to 0.85. The sign of x shows the facing: a moves right and has
		// -0.85, b moves left and has +0.85.
		Assert.Equal(new Vector3(-0.85f, 0.85f, 1), a.transform.localScale);
		Assert.Equal(new Vector3(0.85f, 0.85f, 1), b.transform.localScale);
		Run(1);
		// In one second a, starting at 3, must pass 4.5 and b, starting at 5, must drop below 3.5.
		// Their paths cross, so neither blocked the other.
		Assert.True(a.transform.position.x > 4.5f && b.transform.position.x < 3.5f);
	}

	/// <summary>
	/// Each victim starts inside a trigger at (10, 3). An enemy ends only when its flag allows it,
	/// a box tagged Thing ends in the world zone, and a SnowBall does not.
	/// </summary>
	[Theory]
	[InlineData(typeof(script_water), "Enemy", true, true)]
	[InlineData(typeof(script_water), "Enemy", false, false)]
	[InlineData(typeof(script_world), "Enemy", true, true)]
	[InlineData(typeof(script_world), "Enemy", false, false)]
	[InlineData(typeof(script_world), "Thing", false, true)]
	[InlineData(typeof(script_world), "SnowBall", false, false)]
	public void WaterAndWorldEndWhatTheyShould(Type killer, string tag, bool allows, bool ends) {
		GameObject victim = null;
		Level(() => {
			Add(Program.Box("killer", new Vector3(10, 3, 1), new Vector3(2, 1, 1), true), killer);
			if (tag == "Enemy") {
				script_enemy enemy = Enemy(null, 10, 3);
				// Both flags get the same value, so a row holds whichever killer type it uses.
				enemy.willKillByWater = enemy.willFallOutOfWorld = allows;
				victim = enemy.gameObject;
			} else {
				victim = Program.Box("thing", new Vector3(10, 3, 1), new Vector3(1, 1, 1), false);
				victim.tag = tag;
			}
		});
		Run(0.2f);
		Assert.Equal(ends, victim == null);
	}

	/// <summary>
	/// dx is the offset after nine frames, checked to one decimal. The facing walker stays put when
	/// the hero faces 1 and walks when he faces -1. The speeding walker covers four times the plain
	/// walker's -0.3.
	/// </summary>
	[Theory]
	[InlineData(typeof(script_enemy_move_Left_Right), 1, -0.3f, false, false)]
	[InlineData(typeof(script_enemy_move_Left_Right_SpeedingWhenFacingPlayer), 1, -1.2f, false, false)]
	[InlineData(typeof(script_enemy_move_Left_Right_WhenFacingPlayer), 1, 0, false, false)]
	[InlineData(typeof(script_enemy_move_Left_Right_WhenFacingPlayer), -1, -0.3f, false, false)]
	[InlineData(typeof(script_enemy_move_and_jump), 1, -0.3f, true, false)]
	[InlineData(typeof(script_enemy_jump_continue), 1, 0, true, false)]
	[InlineData(typeof(script_enemy_jump_when_player_close), 1, -0.2f, true, false)]
	[InlineData(typeof(script_enemy_rotate), 1, 0, false, true)]
	public void WalkingPatternsMoveJumpAndTurn(Type pattern, int heroFacing, float dx, bool jumps, bool turns) {
		script_enemy enemy = null;
		script_player hero = Level(() => enemy = Enemy(pattern, 2.5f, onFloor));
		hero.moveDirection = heroFacing;
		// top keeps the highest y over the frames. Jumping means rising above 0.05, which is 0.12
		// above the start.
		float top = onFloor;
		for (int frame = 0; frame < 9; frame++) {
			Run(Program.frameTime);
			top = Mathf.Max(top, enemy.transform.position.y);
		}
		Assert.Equal(dx, enemy.transform.position.x - 2.5f, 1);
		Assert.Equal(jumps, top > 0.05f);
		// Only the rotate pattern should leave a nonzero z in the rotation.
		Assert.Equal(turns, enemy.transform.rotation.z != 0);
	}

	[Fact]
	public void JumperFarFromTheHeroWalksOffALedgeAndFallsAtGravitysPace() {
		script_enemy enemy = null;
		Level(() => {
			// The ledge is centred at (14, 1). The enemy starts on top of it at x 12.5 and walks
			// right, far from the hero at the origin.
			Program.Box("ledge", new Vector3(14, 1, 1), new Vector3(4, 1, 1), false);
			enemy = Enemy(typeof(script_enemy_jump_when_player_close), 12.5f, 2 + onFloor);
			enemy.movingRight = true;
		});
		float drop = 0, y = enemy.transform.position.y;
		for (float t = 0; t < 2.5f; t += Program.frameTime) {
			Run(Program.frameTime);
			// drop is the largest fall in any single frame. Bounding it between 0.05 and 0.25
			// checks that the fall is gradual and not instant.
			drop = Mathf.Max(drop, y - enemy.transform.position.y);
			y = enemy.transform.position.y;
		}
		Assert.True(y < 0);
		Assert.InRange(drop, 0.05f, 0.25f);
	}

	[Fact]
	public void EnemyTurnsBackAtAnObstacleAndASensor() {
		script_enemy enemy = null;
		Level(() => {
			enemy = Enemy(typeof(script_enemy_move_Left_Right), 3, onFloor);
			// The Obstacle-tagged box at x 1 and the sensor at x 5 bound the walk. The enemy
			// starts at 3 and must stay inside 1.5 to 4.6.
			Program.Box("obstacle", new Vector3(1, 0, 1), new Vector3(0.2f, 1, 1), true).tag = "Obstacle";
			Program.Box("sensor", new Vector3(5, 0, 1), new Vector3(0.2f, 1, 1), true).AddComponent<script_obstacle_collision_sensor>();
		});
		int turns = 0;
		bool right = false;
		for (float t = 0; t < 3; t += Program.frameTime) {
			Run(Program.frameTime);
			// A turn is counted each time movingRight changes between frames. The count starts
			// from false.
			if (enemy.movingRight != right) turns++;
			right = enemy.movingRight;
			Assert.InRange(enemy.transform.position.x, 1.5f, 4.6f);
		}
		Assert.True(turns >= 2);
	}

	[Fact]
	public void GhostFollowsAWalkingHeroAndFreezesWhenHeDies() {
		script_enemy ghost = null;
		script_player hero = Level(() => ghost = Enemy(typeof(script_enemy_move_Ghost), -3, 0));
		Engine.HoldKey("right");
		Run(0.5f);
		Assert.True(ghost.transform.position.x > -2.5f);
		while (!hero.isDead) Run(Program.frameTime);
		Vector3 frozen = ghost.transform.position;
		Run(1);
		// After the death the ghost must not move at all for a further second.
		Assert.Equal(frozen, ghost.transform.position);
	}

	/// <summary>
	/// The ghost is at height 3, side units from the hero's x 0. Half a unit right with the hero
	/// facing it gives -0.5, and the mirror case gives 0.5. Three units away gives -2. If the hero
	/// faces away it gives 0.
	/// </summary>
	[Theory]
	[InlineData(0.5f, -1, -0.5f)]
	[InlineData(-0.5f, 1, 0.5f)]
	[InlineData(3, -1, -2)]
	[InlineData(0.5f, 1, 0)]
	public void GhostSlowsAsItClosesInFromEitherSide(float side, int heroFacing, float speed) {
		script_enemy ghost = null;
		script_player hero = Level(() => ghost = Enemy(typeof(script_enemy_move_Ghost), side, 3));
		hero.moveDirection = heroFacing;
		Run(Program.frameTime);
		Assert.Equal(speed, ghost.velocity.x, 3);
	}

	[Fact]
	public void BombRushesAtTheHeroAndExplodesOnce() {
		script_enemy bomb = null;
		// The prefab is tagged so that FindWithTag can spot the explosion once it goes off.
		GameObject effect = Program.Prefab("explosion");
		effect.tag = "Explosion";
		script_player hero = Level(() => {
			bomb = Enemy(typeof(script_enemy_bomb), 3, onFloor);
			((script_enemy_bomb)bomb.GetComponent("script_enemy_bomb")).explosionEffect = effect;
		});
		Run(0.1f);
		// In 0.1 s the bomb moves 0.8 toward the hero, a pace of about 8 units a second.
		Assert.Equal(3 - 0.8f, bomb.transform.position.x, 1);
		Run(0.3f);
		Assert.NotNull(GameObject.FindWithTag("Explosion"));
		Assert.False(hero.renderer.enabled);
		Assert.False(bomb.renderer.enabled);
		Vector3 stopped = bomb.transform.position;
		Run(0.5f);
		// Once it has exploded the bomb does not move again.
		Assert.Equal(stopped, bomb.transform.position);
	}

	[Theory]
	[InlineData("chameleon")]
	[InlineData("ufo")]
	public void TongueOrBeamCatchesThePullsHimInShrinkingAndHeDies(string kind) {
		GameObject reach = null;
		script_player hero = Level(() => {
			// The UFO hovers at (0, 4) above the hero's start. The chameleon sits at floor level
			// at x 2.
			script_enemy enemy = Enemy(kind == "ufo" ? typeof(script_ufo) : typeof(script_chameleon), kind == "ufo" ? 0 : 2, kind == "ufo" ? 4 : onFloor);
			// The reach trigger has zero extent on the axis it grows along: y for the beam and x
			// for the tongue. The final check reads that same axis.
			reach = Program.Box("reach", kind == "ufo" ? new Vector3(0, 0.8f, 1) : new Vector3(1.15f, onFloor, 1), kind == "ufo" ? new Vector3(0.3f, 0, 1) : new Vector3(0, 0.3f, 1), true);
			reach.transform.parent = enemy.transform;
			if (kind == "ufo") ((script_ufo)enemy.GetComponent("script_ufo")).ufo_light = reach;
			else ((script_chameleon)enemy.GetComponent("script_chameleon")).tongule = reach;
			Add(reach, kind == "ufo" ? typeof(script_ufo_light) : typeof(script_chameleon_tongule));
		});
		// Steps until inControl turns positive, which marks the catch, and gives up after three
		// seconds.
		for (float t = 0; hero.inControl <= 0 && t < 3; t += Program.frameTime) Run(Program.frameTime);
		Assert.True(hero.inControl > 0);
		Vector3 caughtAt = hero.transform.position;
		Run(0.5f);
		Assert.True(Vector3.Distance(caughtAt, hero.transform.position) > 0.3f);
		// Within half a second he must be pulled more than 0.3 and shrunk below 0.8 in x scale.
		Assert.True(Mathf.Abs(hero.transform.localScale.x) < 0.8f);
		Run(2.5f);
		Assert.True(hero.isDead);
		Assert.False(hero.renderer.enabled);
		Run(1);
		// Once he is dead, the reach shrinks back to zero or below on its growing axis.
		Assert.True((kind == "ufo" ? reach.transform.localScale.y : reach.transform.localScale.x) <= 0);
	}
}
