/*
 * Drives the menu, the game-over scene, the GUI layout and the pause screen through clicks,
 * touches and keys. It checks which scene ends up loaded and the script_player statics that carry
 * a run between scenes. The local Touch helper sets one touch and runs one frame. The win case
 * points saved settings at a temporary file and assigns that path again to read the file back from
 * disk.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void LevelButtonLoadsItsLevelOnlyAfterTheWait() {
		Load("scene_Menu");
		Run(0.5f);
		Click("LevelButton");
		Run(0.1f);
		Assert.Equal("scene_Menu", Application.loadedLevelName);
		Run(0.2f);
		Click("LevelButton");
		// A click 0.5 s after loading does nothing even 0.1 s later. A click at 0.8 s loads
		// scene_Level1 at once and records it in script_player.level.
		Assert.Equal("scene_Level1", script_player.level);
		Assert.Equal("scene_Level1", Application.loadedLevelName);
	}

	/// <summary>
	/// A level counts as cleared if its scene name is saved, or its old name is saved and the
	/// button's old name is set to it. A saved scene_Level2 leaves Level1 uncleared.
	/// </summary>
	[Theory]
	[InlineData("scene_Level1", "", true)]
	[InlineData("old_Level1", "old_Level1", true)]
	[InlineData("scene_Level2", "", false)]
	public void ClearMarkShowsForALevelSavedUnderEitherName(string saved, string oldName, bool cleared) {
		PlayerPrefs.SetInt(saved, 1);
		Load("scene_Menu");
		script_level_button button = Find<script_level_button>("LevelButton");
		button.loadScene_IOS_OLD = oldName;
		button.img_clear.gameObject.tag = "ClearMark";
		Run(0.1f);
		GameObject mark = GameObject.FindWithTag("ClearMark");
		Assert.Equal(cleared, mark != null);
		// The clear mark must also be parented to the button.
		if (cleared) Assert.Equal(button.transform, mark.transform.parent);
	}

	/// <summary>
	/// A 2-pixel move still counts as a tap and loads the level, while 3 pixels counts as a drag. A
	/// -60 drag moves the list to -2, 30 pixels per unit, but -1200 stops at -31 instead of -40.
	/// </summary>
	[Theory]
	[InlineData(2, 0, true)]
	[InlineData(3, 0, false)]
	[InlineData(-60, -2, false)]
	[InlineData(-1200, -31, false)]
	public void TouchTapsAButtonOrDragsTheList(float dx, float listX, bool loads) {
		Load("scene_Menu");
		Run(1);
		Vector3 start = Program.ScreenPoint(GameObject.FindWithTag("LevelButton").transform.position);
		Touch(TouchPhase.Began, start.x, 0);
		Touch(TouchPhase.Moved, start.x + dx, dx);
		Touch(TouchPhase.Ended, start.x + dx, 0);
		Assert.Equal(loads ? "scene_Level1" : "scene_Menu", Application.loadedLevelName);
		if (!loads) Assert.Equal(listX, Find<script_level_handler>("Untagged").transform.position.x, 3);
	}

	/// <summary>
	/// Sets the single touch at mid-screen height and runs exactly one frame, so the button or list
	/// sees each phase once.
	/// </summary>
	static void Touch(TouchPhase phase, float x, float dx) {
		Engine.SetTouches(new Touch { phase = phase, position = new Vector2 { x = x, y = Screen.height / 2 }, deltaPosition = new Vector2 { x = dx } });
		Engine.Frame(Program.frameTime);
	}

	[Fact]
	public void GuiLaysOutTitleBorderAndIconRowsFromTheCorners() {
		GameObject go = new GameObject("gui");
		script_GUI gui = go.AddComponent<script_GUI>();
		gui.cam = Program.BuildCamera();
		gui.title = new GameObject("title");
		gui.fb = new GameObject("fb");
		gui.bottomBorder = new GameObject("border");
		gui.bottomBorder.transform.localScale = new Vector3(0.5f, 1, 1);
		gui.bottomIcons = new[] { new GameObject("b1"), new GameObject("b2") };
		gui.topIcons = new[] { new GameObject("t1"), new GameObject("t2") };
		Run(0.1f);
		// The expected corners at ±7.5 and ±5 match a view 15 wide and 10 tall from BuildCamera.
		Assert.Equal(new Vector3(7.5f, 5, -0.7f), gui.title.transform.position);
		Assert.Equal(new Vector3(-7.5f, -5, -0.7f), gui.bottomBorder.transform.position);
		Assert.Equal(new Vector3(1, -5 + 0.5f + 0.125f, 0), gui.bottomIcons[1].transform.position);
		Assert.Equal(new Vector3(-0.5f, -5 + 1.3f + 0.5f, 0), gui.topIcons[0].transform.position);
	}

	[Fact]
	public void UrlButtonOpensThePage() {
		Load("scene_Menu");
		Run(1);
		Click("UrlButton");
		// OpenURL only records the address in Engine.lastURL, and the menu stays loaded.
		Assert.Equal("fb://profile", Engine.lastURL);
		Assert.Equal("scene_Menu", Application.loadedLevelName);
	}

	[Fact]
	public void PurchaseButtonGetsClickedAndTheStoreAnswersUnpaid() {
		Load("scene_Menu");
		GameObject buy = Program.Box("btn_buy", new Vector3(0, 3, 1), new Vector3(1, 1, 1), false);
		buy.tag = "Buy";
		buy.AddComponent<c_button_iap>();
		Run(1);
		TextWriter console = Console.Out;
		// c_button_iap only prints, so Console output is captured to look for "unpaid". The
		// finally block restores the console even if Click throws.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try {
			Click("Buy");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("unpaid", output.ToString());
	}

	[Fact]
	public void AWinIsShownAndSavedAndTheMenuShowsTheLevelCleared() {
		string prefs = Path.GetTempFileName();
		Engine.playerPrefsPath = prefs;
		script_player.win = true;
		script_player.deadTime = 2;
		script_player.level = "scene_Level1";
		Load("scene_GameOver");
		Find<script_data>("Untagged").particle_win.gameObject.tag = "Win";
		Run(0.1f);
		Assert.Equal("Level Completed!", Find<TextMesh>("txt_msg").text);
		Assert.Equal("x 2", Find<TextMesh>("txt_lives").text);
		// After a win the Continue button's renderer is off.
		Assert.False(Find<Renderer>("ContinueButton").enabled);
		Assert.NotNull(GameObject.FindWithTag("Win"));
		Click("ContinueButton");
		Engine.HoldKey("space");
		Run(1);
		// Clicking the hidden Continue and holding space for a second must leave the scene
		// unchanged.
		Assert.Equal("scene_GameOver", Application.loadedLevelName);
		Engine.playerPrefsPath = prefs;
		// Assigning the path again reloads the file, so a value of 1 shows the win was written to
		// disk.
		Assert.Equal(1, PlayerPrefs.GetInt("scene_Level1"));
		Click("MenuButton");
		Find<script_level_button>("LevelButton").img_clear.gameObject.tag = "ClearMark";
		Run(0.1f);
		Assert.False(script_player.win);
		Assert.NotNull(GameObject.FindWithTag("ClearMark"));
		File.Delete(prefs);
	}

	[Fact]
	public void AfterALossContinueReloadsTheLevelHalfASecondAfterTheClick() {
		script_player.deadTime = 1;
		script_player.level = "scene_Level1";
		Load("scene_GameOver");
		Run(0.1f);
		// A loss with one death shows "x - 1" rather than the "x 2" style shown after a win.
		Assert.Equal("x - 1", Find<TextMesh>("txt_lives").text);
		Click("ContinueButton");
		Run(0.45f);
		Assert.Equal("scene_GameOver", Application.loadedLevelName);
		Run(0.1f);
		// The reload lands between 0.45 and 0.55 s after the click.
		Assert.Equal("scene_Level1", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("space", "scene_Level1")]
	[InlineData("MenuButton", "scene_Menu")]
	public void AfterALossSpaceRetriesAndMenuClearsTheRun(string input, string scene) {
		script_player.deadTime = 3;
		script_player.metFirstCheckPoint = true;
		script_player.level = "scene_Level1";
		Load("scene_GameOver");
		Run(0.1f);
		if (input == "space") Engine.HoldKey("space");
		else Click(input);
		Run(0.1f);
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(input == "space", script_player.metFirstCheckPoint);
		// A retry keeps the checkpoint flag and the death count. The menu resets them to false and
		// 0.
		Assert.Equal(input == "space" ? 3 : 0, script_player.deadTime);
	}

	[Theory]
	[InlineData("btn_resume", "scene_Level1")]
	[InlineData("btn_restart", "scene_Level1")]
	[InlineData("btn_home", "scene_Menu")]
	public void PauseStopsTimeAndEachPauseButtonRunsItAgain(string button, string scene) {
		Load("scene_Level1");
		script_player hero = Find<script_player>("Player");
		Run(0.5f);
		script_player.deadTime = 1;
		Engine.HoldKey("escape");
		Run(0.1f);
		Transform cam = Camera.main.transform;
		// Escape pauses: timeScale drops to 0, the pause screen moves to the camera's x and y, and
		// Time.time stays frozen for the next second.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(cam.position.x, hero.pauseScreen.transform.position.x);
		Assert.Equal(cam.position.y, hero.pauseScreen.transform.position.y);
		float time = Time.time;
		Run(1);
		Assert.Equal(time, Time.time);
		Click(button);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(scene, Application.loadedLevelName);
		// Every button restores timeScale 1. Resume keeps the same hero alive, while restart and
		// home load a new scene, and only home resets deadTime.
		Assert.Equal(button == "btn_resume", (bool)hero);
		Assert.Equal(button == "btn_home" ? 0 : 1, script_player.deadTime);
		if (button == "btn_resume") {
			// Resume moves the pause screen 100 above the camera. Pressing btn_pause pauses again
			// at once.
			Assert.Equal(cam.position.y + 100, hero.pauseScreen.transform.position.y);
			hero.On_ButtonPress("btn_pause");
			Assert.Equal(0, Time.timeScale);
		}
	}
}
