/*
 * Loads scene_Level1 and walks the hero right until he dies on spikes near x 5. It then checks
 * that the death counts once and that game over comes four seconds later, not sooner.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	[Fact]
	public void HeroWalksIntoSpikesDiesOnceAndGameOverFollowsFourSecondsLater() {
		Load("scene_Level1");
		script_player hero = Find<script_player>("Player");
		Engine.HoldKey("right");
		float time = 0;
		while (!hero.isDead && time < 3) {
			Run(Program.frameTime);
			time += Program.frameTime;
		}
		Assert.True(hero.isDead);
		Assert.InRange(hero.transform.position.x, 4.5f, 5.5f);
		Run(3.9f);
		Assert.Equal(1, script_player.deadTime);
		Assert.Equal("scene_Level1", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("scene_GameOver", Application.loadedLevelName);
	}
}
