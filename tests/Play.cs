using UnityEngine;
using Xunit;

// The scripts and the engine keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine and a fresh run of the game.
public abstract class Play {
	protected Play() {
		Engine.Reset();
		script_player.level = null;
		script_player.win = false;
		script_player.metFirstCheckPoint = false;
		script_player.deadTime = 0;
		Program.RegisterScenes();
	}

	protected static void Run(float seconds) {
		for (float t = 0; t < seconds - 1e-4f; t += Program.frameTime) Engine.Frame(Program.frameTime);
	}

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Engine.Frame(Program.frameTime);
	}

	// scene_Test: the example's level (the hero at x 0 on a floor, spikes at x 6) and what build adds.
	protected static script_player Level(System.Action build) {
		Engine.scenes["scene_Test"] = () => { Program.BuildLevel(); build(); };
		Load("scene_Test");
		return Find<script_player>("Player");
	}

	protected static void Click(string tag) {
		Engine.ReleaseMouse(Program.ScreenPoint(GameObject.FindWithTag(tag).transform.position));
		Engine.Frame(Program.frameTime);
	}

	protected static Component Add(GameObject go, System.Type script) {
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
	}

	protected static T Find<T>(string tag) where T : Component {
		return (T)GameObject.FindWithTag(tag).GetComponent(typeof(T));
	}
}
