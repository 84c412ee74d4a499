// The start: plays the engine's part for the scripts in src/ with the engine stand-in. It lays
// out the menu, one level and the game over screen as the game's scenes hold them, then clicks
// through them; everything it prints is computed by the scripts. Art and sound are blanks.
using System;
using UnityEngine;

public static class Program {
	public const float frameTime = 1 / 60f;

	public static void Main() {
		RegisterScenes();
		Application.LoadLevel("scene_Menu");
		string scene = "";
		float sceneTime = 0, nextReport = 0;
		bool deathShown = false, menuSeen = false;
		while (Time.time < 60) {
			Engine.Frame(frameTime);
			sceneTime += frameTime;
			if (Application.loadedLevelName != scene) {
				scene = Application.loadedLevelName;
				sceneTime = 0;
				nextReport = 0;
				Console.WriteLine("Loaded " + scene);
				if (scene == "scene_Menu" && menuSeen) return;
				menuSeen = true;
				continue;
			}
			if (scene == "scene_Menu" && sceneTime >= 1 && sceneTime < 1 + frameTime) {
				Console.WriteLine("Click on the level button");
				Engine.ReleaseMouse(ScreenPoint(GameObject.FindWithTag("LevelButton").transform.position));
			} else if (scene == "scene_Level1") {
				script_player hero = (script_player)GameObject.FindWithTag("Player").GetComponent("script_player");
				Engine.HoldKey("right");
				if (hero.isDead && !deathShown) {
					deathShown = true;
					Engine.ReleaseKey("right");
					Console.WriteLine("The hero died at x " + hero.transform.position.x.ToString("0.00") + ", deaths " + script_player.deadTime);
				} else if (!hero.isDead && sceneTime >= nextReport) {
					nextReport += 0.5f;
					Console.WriteLine("Hero x " + hero.transform.position.x.ToString("0.00"));
				}
			} else if (scene == "scene_GameOver" && sceneTime < frameTime * 1.5f) {
				Console.WriteLine("Game over screen: message \"" + Text("txt_msg") + "\", lives \"" + Text("txt_lives") + "\"");
				Console.WriteLine("Click on the menu button");
				Engine.ReleaseMouse(ScreenPoint(GameObject.FindWithTag("MenuButton").transform.position));
			}
		}
	}

	// The game's scenes by name, for Application.LoadLevel.
	public static void RegisterScenes() {
		Engine.scenes["scene_Menu"] = BuildMenu;
		Engine.scenes["scene_Level1"] = BuildLevel;
		Engine.scenes["scene_GameOver"] = BuildGameOver;
	}

	static string Text(string tag) { return ((TextMesh)GameObject.FindWithTag(tag).GetComponent(typeof(TextMesh))).text; }

	// The screen point in front of a world position, for the main camera.
	public static Vector3 ScreenPoint(Vector3 world) {
		Camera cam = Camera.main;
		float h = cam.orthographicSize, w = h * Screen.width / Screen.height;
		return new Vector3((world.x - cam.transform.position.x) / w / 2 * Screen.width + Screen.width / 2f,
			(world.y - cam.transform.position.y) / h / 2 * Screen.height + Screen.height / 2f, 0);
	}

	// A box with a renderer and a collider as large as the box, solid or a trigger.
	public static GameObject Box(string name, Vector3 position, Vector3 scale, bool trigger) {
		GameObject go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		go.AddComponent<Renderer>();
		go.AddComponent<Collider>().isTrigger = trigger;
		return go;
	}

	// A blank object kept out of the scene, for Instantiate to copy.
	public static GameObject Prefab(string name) {
		GameObject go = new GameObject(name);
		go.AddComponent<Renderer>();
		Engine.Prefab(go);
		return go;
	}

	public static Camera BuildCamera() {
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		return go.AddComponent<Camera>();
	}

	// The hero: a root tagged Player with its controller, sound and sprite, and trigger colliders
	// for the foot, body and head; he starts at start, with a jump particle and a pause screen.
	public static script_player BuildHero(Vector3 start) {
		GameObject go = new GameObject("hero");
		go.tag = "Player";
		go.transform.position = start;
		go.AddComponent<CharacterController>();
		go.AddComponent<AudioSource>();
		go.AddComponent<Renderer>();
		script_player hero = go.AddComponent<script_player>();
		hero.setLevel = "yes";
		hero.soundJump = new AudioClip { name = "jump", length = 0.3f };
		hero.soundDie = new AudioClip { name = "die", length = 1 };
		hero.particleJump = Prefab("particle_jump").transform;
		hero.startPoint = new GameObject("startPoint").transform;
		hero.startPoint.position = start;
		Part(go, "PlayerFoot", new Vector3(0, -0.45f, 0), new Vector3(0.6f, 0.2f, 1));
		Part(go, "PlayerBody", Vector3.zero, new Vector3(1.2f, 0.8f, 1));
		Part(go, "PlayerHead", new Vector3(0, 0.45f, 0), new Vector3(0.6f, 0.2f, 1));
		hero.pauseScreen = BuildPauseScreen(go);
		return hero;
	}

	static void Part(GameObject hero, string tag, Vector3 offset, Vector3 scale) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.transform.parent = hero.transform;
		go.transform.position = hero.transform.position + offset;
		go.transform.localScale = scale;
		go.AddComponent<Collider>().isTrigger = true;
	}

	// The pause screen waits 100 above the camera, in front of the level, with its resume, restart
	// and home buttons.
	public static GameObject BuildPauseScreen(GameObject hero) {
		GameObject screen = new GameObject("pause_screen");
		screen.transform.position = new Vector3(0, 100, 0);
		screen.AddComponent<script_pause>().player = hero;
		string[] names = { "resume", "restart", "home" };
		for (int i = 0; i < names.Length; i++) {
			GameObject button = Box("btn_" + names[i], new Vector3(i * 2 - 2, 100, 0), new Vector3(1, 1, 1), true);
			button.tag = button.name;
			button.AddComponent<script_pause_button>().btn_name = names[i];
			button.transform.parent = screen.transform;
		}
		return screen;
	}

	public static void BuildMenu() {
		BuildCamera();
		GameObject list = new GameObject("level_list");
		list.AddComponent<script_level_handler>();
		GameObject button = Box("btn_level1", new Vector3(-2, 0, 1), new Vector3(1.5f, 1.5f, 1), false);
		button.tag = "LevelButton";
		button.transform.parent = list.transform;
		script_level_button level = button.AddComponent<script_level_button>();
		level.loadScene = "scene_Level1";
		level.img_clear = Prefab("img_clear").transform;
		GameObject url = Box("btn_facebook", new Vector3(2, -3, 1), new Vector3(1, 1, 1), false);
		url.tag = "UrlButton";
		url.AddComponent<script_url_button>().facebookApp = "fb://profile";
	}

	public static void BuildLevel() {
		Camera cam = BuildCamera();
		script_player hero = BuildHero(new Vector3(0, 0, 1));
		script_CameraSmoothFollow follow = cam.gameObject.AddComponent<script_CameraSmoothFollow>();
		follow.cameraTarget = hero.gameObject;
		follow.player = hero.gameObject;
		follow.mapMinY = 0;
		Box("floor", new Vector3(10, -1, 1), new Vector3(40, 1, 1), false);
		Box("spikes", new Vector3(6, 0, 1), new Vector3(1, 1, 1), true).AddComponent<script_trap_spikes>();
	}

	public static void BuildGameOver() {
		Camera cam = BuildCamera();
		GameObject go = new GameObject("data");
		script_data data = go.AddComponent<script_data>();
		data.cam = cam;
		data.txt_lives = Label("txt_lives");
		data.txt_msg = Label("txt_msg");
		data.icon = Box("icon", new Vector3(-1, 1, 1), new Vector3(1, 1, 1), false);
		data.graveTexture = new Material { name = "grave" };
		data.particle_win = Prefab("particle_win").transform;
		data.btn_continue = Box("btn_continue", Vector3.zero, new Vector3(2, 1, 1), false);
		data.btn_continue.tag = "ContinueButton";
		data.btn_continue.AddComponent<script_button_continue>();
		data.btn_menu = Box("btn_menu", Vector3.zero, new Vector3(2, 1, 1), false);
		data.btn_menu.tag = "MenuButton";
		data.btn_menu.AddComponent<script_button_menu>();
	}

	static GameObject Label(string tag) {
		GameObject go = new GameObject(tag);
		go.tag = tag;
		go.AddComponent<TextMesh>();
		return go;
	}
}
