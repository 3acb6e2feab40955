/*
 * Tests of the menu scenes: the splash, the main menu, the campaign, single mission and survivor
 * lists, options, credits, the debug menu and the Starring scene. They also cover MenuBase view
 * fading, Master's saved settings and Easing. Each test drives the game through Play and
 * EngineHost by clicking controls by their text and running frames. It then reads the last GUI
 * pass, Master's fields, PlayerPrefs and AudioListener. Recorder, a MenuBase subclass, logs its
 * show callbacks into a shared list, so the order in which ActivateMenu shows and completes views
 * can be checked.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SplashShowsItsLogoThenSwitchesToTheMainMenu()
	{
		Play.Start(menu: "MenuBackground");
		Assert.Contains(EngineHost.LastPass, e => e.Texture == "Logo");
		Assert.False(Play.Shows("Campaign"));
		// Two seconds of play are enough for the splash to hand over to MenuPrincipale and drop
		// the logo box.
		EngineHost.Run(2f);
		Assert.True(Play.Shows("Campaign"));
		Assert.DoesNotContain(EngineHost.LastPass, e => e.Kind == "Box" && e.Texture == "Logo");
		Assert.Equal("MenuPrincipale", Master.ActiveMenuView);
	}

	[Theory]
	[InlineData("Campaign", "CAMPAIGN", "MenuCampaign")]
	[InlineData("Single Mission", "SINGLE MISSION", "MenuSingleMission")]
	[InlineData("Survivor", "SURVIVOR", "MenuSurvivor")]
	[InlineData("Options", "OPTIONS", "MenuOptions")]
	[InlineData("Credits", "MORE GAMES", "MenuCredits")]
	public void MainMenuButtonsOpenTheirMenus(string button, string shown, string view)
	{
		Play.Start();
		Play.Click(button);
		Assert.True(Play.Shows(shown));
		// QUIT exists only on the main menu, so its absence shows that the main menu was left.
		Assert.False(Play.Shows("QUIT"));
		Assert.Equal(view, Master.ActiveMenuView);
	}

	[Fact]
	public void MainMenuSetsTheGameModeOfEachList()
	{
		Play.Start();
		Play.Click("Survivor");
		// Survivor uses the INFINITE mode and names its level "Survivor". HOME goes back to the
		// main menu between lists.
		Assert.Equal(eGameMode.INFINITE, Master.GameMode);
		Assert.Equal("Survivor", Master.SelectedLevelName);
		Play.Click("HOME");
		Play.Click("Single Mission");
		Assert.Equal(eGameMode.SINGLEMISSION, Master.GameMode);
		Play.Click("HOME");
		Play.Click("Campaign");
		Assert.Equal(eGameMode.CAMPAIGN, Master.GameMode);
	}

	[Fact]
	public void CampaignAtLevelSevenOpensTheNewCampaignQuestion()
	{
		Play.Start();
		// Level 7 is one past the six campaign missions, so Campaign opens the new-campaign
		// question instead of the list.
		Master.LevelCampaign = 7;
		Play.Click("Campaign");
		Assert.True(Play.Shows("CONFIRM"));
		Assert.Empty(EngineHost.Errors);
		Play.Click("BACK");
		Assert.True(Play.Shows("Campaign"));
	}

	[Fact]
	public void SoundButtonSwitchesTheListenerAndItsLabel()
	{
		Play.Start();
		Play.Click("Sound Off");
		Assert.False(Master.SoundOn);
		// Turning sound off silences the listener. Turning it back on restores MasterVolume.
		Assert.Equal(0f, AudioListener.volume);
		Assert.True(Play.Shows("Sound On"));
		Play.Click("Sound On");
		Assert.True(Master.SoundOn);
		Assert.Equal(Master.MasterVolume, AudioListener.volume);
	}

	[Fact]
	public void StarringShowsLoadingThenItsSceneWithTheRollingShip()
	{
		Play.Start();
		Assert.True(EngineHost.Click("Starring"));
		EngineHost.Frame();
		// LOADING... is drawn on the frame after the click, with the Starring level already
		// loaded.
		Assert.True(Play.Shows("LOADING..."));
		Assert.Equal("Starring", Application.loadedLevelName);
		EngineHost.Run(1f);
		Assert.True(Play.Shows("HOME"));
		Assert.Equal(3, EngineHost.LastPass.FindAll(e => e.Style == "Box").Count);
		Transform ship = GameObject.Find("Ship").transform;
		List<float> angles = new List<float>();
		for (int i = 0; i < 300; i++)
		{
			EngineHost.Frame();
			float z = ship.eulerAngles.z;
			// Angles come back in 0 to 360, so those above 180 are shifted down; for example, 350
			// becomes −10. The ship must roll past 3 degrees both ways and never beyond 13.
			angles.Add(z > 180f ? z - 360f : z);
		}
		Assert.Contains(angles, a => a > 3f);
		Assert.Contains(angles, a => a < -3f);
		Assert.All(angles, a => Assert.InRange(a, -13f, 13f));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Play.Start();
		Play.Click("QUIT");
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void CampaignListsMissionsInOrderWithTheirIcons()
	{
		Play.Start();
		Master.LevelCampaign = 3;
		Play.Click("Campaign");
		List<GuiEntry> missions = EngineHost.LastPass.FindAll(e => e.Kind == "Toggle");
		Assert.Equal(new[] { "First Watch", "Convoy", "Narrows", "Night Raid", "Open Sea", "Last Stand" }, missions.ConvertAll(e => e.Text));
		// Missions below LevelCampaign 3 show a check, mission 3 has no icon and is the selected
		// one with a toggle value of 1, and later missions are locked.
		Assert.Equal(new[] { "Checked", "Checked", null, "Locked", "Locked", "Locked" }, missions.ConvertAll(e => e.Texture));
		Assert.Equal("MissionButton", missions[2].Style);
		Assert.Equal(1f, missions[2].Value);
		// The description pane shows the mission name, a blank line, and the text with CRLF line
		// breaks.
		Assert.True(Play.Shows("Narrows\r\n\r\nBoats wait in the narrows.\r\nKeep the ship afloat."));
	}

	[Fact]
	public void CampaignSelectsUpToItsLevelAndOpensTheArsenal()
	{
		Play.Start();
		Master.LevelCampaign = 2;
		Play.Click("Campaign");
		Play.Click("Narrows");
		// Narrows is mission 3, above LevelCampaign 2, so SELECT is greyed.
		Assert.False(Play.Control("SELECT").Enabled);
		Play.Click("Convoy");
		Play.Click("SELECT");
		Assert.Equal("Configurator", Application.loadedLevelName);
		Assert.Equal("Mission2", Master.SelectedLevelName);
	}

	[Fact]
	public void CampaignPanesScrollWithTouchDrags()
	{
		Play.Start();
		Play.Click("Campaign");
		// A drag on the left (x 100) scrolls the first pane and one on the right (x 800 of the
		// 1024-wide screen) scrolls the second. Each pane's scroll value equals its drag's y
		// delta.
		EngineHost.Touch(new Vector2(100f, 300f), new Vector2(0f, 40f));
		EngineHost.Frame();
		EngineHost.Touch(new Vector2(800f, 300f), new Vector2(0f, 25f));
		EngineHost.Frame();
		List<GuiEntry> panes = EngineHost.LastPass.FindAll(e => e.Kind == "ScrollView");
		Assert.Equal(40f, panes[0].Value);
		Assert.Equal(25f, panes[1].Value);
	}

	[Fact]
	public void NewCampaignConfirmResetsProgressAndTheArsenal()
	{
		Play.Start();
		Master.LevelCampaign = 4;
		Master.CampaignScore = 900;
		Master.Credits = 5000;
		PlayerPrefs.SetString("GUN 1", "G1B3");
		PlayerPrefs.SetInt("FCG1B3", 1);
		PlayerPrefs.SetInt("G1B3", 120);
		Play.Click("Campaign");
		Play.Click("NEW CAMPAIGN");
		Play.Click("CONFIRM");
		// A new campaign resets the level, score, credits and arsenal but keeps the best score of
		// 900.
		Assert.Equal(1, Master.LevelCampaign);
		Assert.Equal(0, Master.CampaignScore);
		Assert.Equal(900, Master.BestCampaignScore);
		Assert.Equal(100, Master.Credits);
		Assert.Equal("G1B1", PlayerPrefs.GetString("GUN 1"));
		// The default of 1 shows that the keys now hold 0 rather than being absent.
		Assert.Equal(0, PlayerPrefs.GetInt("FCG1B3", 1));
		Assert.Equal(0, PlayerPrefs.GetInt("G1B3", 1));
		Assert.True(Play.Shows("CAMPAIGN"));
	}

	[Fact]
	public void NewCampaignBackReturnsToTheCampaign()
	{
		Play.Start();
		Play.Click("Campaign");
		Play.Click("NEW CAMPAIGN");
		Play.Click("BACK");
		Assert.True(Play.Shows("CAMPAIGN"));
		// BACK leaves the campaign level untouched.
		Assert.Equal(1, Master.LevelCampaign);
	}

	[Theory]
	[InlineData("Single Mission", "Convoy")]
	[InlineData("Survivor", "Survivor")]
	public void MissionListsShowTheirScoreAndOpenTheArsenal(string list, string mission)
	{
		Play.Start();
		Master.SingleMissionScore = 700;
		Master.SurvivorScore = 800;
		// LevelReached 2 unlocks Convoy in single mission. Each list shows its own saved score.
		Master.LevelReached = 2;
		Play.Click(list);
		Assert.True(Play.Shows(list == "Survivor" ? "SCORE: 800" : "SCORE: 700"));
		Play.Click(mission);
		Play.Click("SELECT");
		Assert.Equal("Configurator", Application.loadedLevelName);
	}

	[Fact]
	public void ListsLockWhatIsAboveTheirLevel()
	{
		Play.Start();
		// Campaign locks by LevelCampaign (3: Narrows open, Night Raid greyed), while single
		// mission locks by LevelReached (2: Convoy open, Narrows locked).
		Master.LevelCampaign = 3;
		Master.LevelReached = 2;
		Play.Click("Campaign");
		Play.Click("Narrows");
		Assert.True(Play.Control("SELECT").Enabled);
		Play.Click("Night Raid");
		Assert.False(Play.Control("SELECT").Enabled);
		Assert.True(Play.Control("HOME").Enabled);
		Play.Click("HOME");
		Play.Click("Single Mission");
		Assert.Equal("Locked", Play.Control("Narrows").Texture);
		Assert.Null(Play.Control("Convoy").Texture);
		Play.Click("Narrows");
		Assert.False(Play.Control("SELECT").Enabled);
		Play.Click("Convoy");
		Assert.True(Play.Control("SELECT").Enabled);
		Play.Click("HOME");
		Play.Click("Survivor");
		// Survivor has a single mission row, and it can be selected here.
		Assert.Equal("MissionButton", Play.Control("Survivor").Style);
		Assert.True(Play.Control("SELECT").Enabled);
	}

	[Fact]
	public void OptionsHomePutsTheVolumesBack()
	{
		Play.Start();
		Play.Click("Options");
		Assert.Equal(3, EngineHost.LastPass.FindAll(e => e.Kind == "Slider").Count);
		// GYROSCOPE is hidden unless the device reports a gyroscope.
		Assert.False(Play.Shows("GYROSCOPE"));
		// Slider 2 is the master volume. It applies at once, and HOME puts it back to 1.
		EngineHost.SetSlider(2, 0.25f);
		EngineHost.Frame();
		Assert.Equal(0.25f, Master.MasterVolume);
		Assert.Equal(0.25f, AudioListener.volume);
		Play.Click("HOME");
		Assert.Equal(1f, Master.MasterVolume);
	}

	[Fact]
	public void OptionsConfirmKeepsTheValuesAfterARestart()
	{
		string file = Path.GetTempFileName();
		Play.Start();
		// The prefs file is named after Start, so the values confirmed in Options are written to
		// it.
		EngineHost.PrefsFile = file;
		EngineHost.Gyroscope = true;
		Play.Click("Options");
		Assert.True(Play.Shows("GYROSCOPE"));
		// Slider 1 is sensitivity and slider 3 is music volume. The unlabelled control turns the
		// gyroscope on.
		EngineHost.SetSlider(1, 0.8f);
		EngineHost.Frame();
		EngineHost.SetSlider(3, 0.4f);
		EngineHost.Frame();
		Play.Click(string.Empty);
		Assert.True(Master.GyroscopeEnabled);
		Play.Click("CONFIRM");
		Assert.Equal(0.8f, Master.Sensitivity);
		// A reset followed by LoadPrefs on the same file shows that CONFIRM saved all three
		// values. The file can be deleted first because they are already loaded.
		EngineHost.Reset();
		EngineHost.PrefsFile = file;
		Master.LoadPrefs();
		File.Delete(file);
		Assert.Equal(0.4f, Master.MusicVolume);
		Assert.Equal(0.8f, Master.Sensitivity);
		Assert.True(Master.GyroscopeEnabled);
	}

	[Fact]
	public void CreditsLinksOpenTheirAddresses()
	{
		Play.Start();
		Play.Click("Credits");
		Play.Click("MORE GAMES");
		Play.Click(string.Empty);
		// OpenURL records each address in click order: MORE GAMES first, then the unlabelled link.
		Assert.Equal(new[] { "http://www.gamestudio.example/hms_moregames.html", "http://www.cyvavan.example" }, EngineHost.OpenedUrls);
		Play.Click("HOME");
		Assert.True(Play.Shows("Campaign"));
	}

	[Fact]
	public void DebugMenuResetsAddsCreditsAndSetsLevels()
	{
		Play.Start(menu: "MenuTest");
		Play.Click("Credits");
		// The debug Credits button adds 10000 to the default 100.
		Assert.Equal(10100, Master.Credits);
		Play.Click("Level 4");
		Assert.Equal(4, Master.LevelCampaign);
		Assert.Equal(4, Master.LevelReached);
		Play.Click("Level 7");
		Assert.Equal(7, Master.LevelCampaign);
		// Level 7 sets LevelReached to only 6.
		Assert.Equal(6, Master.LevelReached);
		Play.Click("Reset");
		Assert.Equal(100, Master.Credits);
		Assert.Equal(1, Master.LevelCampaign);
		Assert.Equal(0, PlayerPrefs.GetInt("LevelReached"));
	}

	[Fact]
	public void DebugMenuIsReachedFromTheSplash()
	{
		EngineHost.Reset();
		Scenes.SplashNext = "MenuTest";
		Scenes.Register();
		Master.ActiveMenuView = "MenuBackground";
		EngineHost.LoadLevel("Menu");
		EngineHost.Run(3f);
		// SplashNext is static, so it is put back before the assertion; a failure there cannot
		// leave it set for other tests.
		Scenes.SplashNext = "MenuPrincipale";
		Assert.True(Play.Shows("Level 7"));
	}

	[Fact]
	public void BackdropsDrawTheirPanels()
	{
		Play.Start();
		Assert.Contains(EngineHost.LastPass, e => e.Texture == "Background");
		// Each view draws its own number of Box panels: 3 on the main menu, 4 in the lists and the
		// arsenal, 2 in Options.
		Assert.Equal(3, EngineHost.LastPass.FindAll(e => e.Style == "Box").Count);
		Play.Click("Campaign");
		Assert.Equal(4, EngineHost.LastPass.FindAll(e => e.Style == "Box").Count);
		Play.Click("HOME");
		Play.Click("Options");
		Assert.Equal(2, EngineHost.LastPass.FindAll(e => e.Style == "Box").Count);
		Play.Click("HOME");
		Play.Click("Campaign");
		Play.Click("SELECT");
		Assert.Equal(4, EngineHost.LastPass.FindAll(e => e.Style == "Box").Count);
	}

	/// <summary>
	/// Records when each of its views is shown and done showing.
	/// </summary>
	private class Recorder : MenuBase
	{
		/// <summary>
		/// Static and shared by every Recorder. LoadRecorders clears it before the scene is built.
		/// </summary>
		public static readonly List<string> Calls = new List<string>();

		protected override void OnShow()
		{
			Calls.Add("show " + Order);
		}

		protected override void OnShowCompleted()
		{
			Calls.Add("shown " + Order);
		}
	}

	private static void LoadRecorders()
	{
		Play.Start();
		Recorder.Calls.Clear();
		// Three views on First with Order 1, 5 and 3, and one on Second. Setting ActiveMenuView to
		// First makes First the view shown when Views loads.
		EngineHost.RegisterScene("Views", () =>
		{
			GameObject first = new GameObject("First");
			first.AddComponent<Recorder>().Order = 1;
			first.AddComponent<Recorder>().Order = 5;
			first.AddComponent<Recorder>().Order = 3;
			new GameObject("Second").AddComponent<Recorder>().Order = 2;
		});
		Master.ActiveMenuView = "First";
		EngineHost.LoadLevel("Views");
	}

	[Fact]
	public void ActivateMenuShowsHighestOrderFirstAndHidesTheOthers()
	{
		LoadRecorders();
		// First's views are shown from the highest Order down, and Second's view is left disabled.
		Assert.Equal(new[] { "show 5", "show 3", "show 1" }, Recorder.Calls.GetRange(Recorder.Calls.Count - 3, 3));
		Recorder second = GameObject.Find("Second").GetComponent<Recorder>();
		Assert.False(second.enabled);
		EngineHost.Run(1f);
		GameObject.Find("First").GetComponent<Recorder>().ActivateMenu("Second");
		// ActivateMenu starts First fading out. After another second every view of First is hidden
		// and disabled, and Second is visible.
		Assert.Equal(eViewState.FADEOUT, GameObject.Find("First").GetComponent<Recorder>().WindowState);
		EngineHost.Run(1f);
		Assert.All(GameObject.Find("First").GetComponents<Recorder>(), r => Assert.False(r.enabled));
		Assert.All(GameObject.Find("First").GetComponents<Recorder>(), r => Assert.Equal(eViewState.HIDDEN, r.WindowState));
		Assert.Equal(eViewState.VISIBLE, second.WindowState);
		Assert.Equal("Second", Master.ActiveMenuView);
	}

	[Fact]
	public void ViewsFadeInThenCompleteAndHideDisablesThem()
	{
		LoadRecorders();
		Recorder view = GameObject.Find("First").GetComponent<Recorder>();
		Assert.Equal(eViewState.FADEIN, view.WindowState);
		Recorder.Calls.Clear();
		EngineHost.Run(0.4f);
		Assert.Equal(eViewState.VISIBLE, view.WindowState);
		// The completion callbacks follow component order (1, 5, 3), not Order.
		Assert.Equal(new[] { "shown 1", "shown 5", "shown 3" }, Recorder.Calls);
		view.Hide();
		EngineHost.Run(0.4f);
		Assert.Equal(eViewState.HIDDEN, view.WindowState);
		Assert.False(view.enabled);
		Recorder second = GameObject.Find("Second").GetComponent<Recorder>();
		second.enabled = true;
		// Hiding a view that was never shown disables it at once, without any frames.
		second.Hide();
		Assert.False(second.enabled);
	}

	[Fact]
	public void MasterSavesWhatIsSetAndLoadsItsDefaults()
	{
		Play.Start();
		Assert.Equal(1, Master.LevelCampaign);
		Assert.Equal(1, Master.LevelReached);
		Assert.Equal(100, Master.Credits);
		Assert.True(Master.SoundOn);
		Assert.Equal(1f, Master.MusicVolume);
		Master.CampaignScore = 300;
		Master.CampaignScore = 200;
		// The best score keeps the highest value set, 300, even after the score drops to 200.
		Assert.Equal(300, Master.BestCampaignScore);
		Master.SoundOn = false;
		Master.MasterVolume = 0.5f;
		// With sound off, setting the master volume leaves the listener at 0.
		Assert.Equal(0f, AudioListener.volume);
		Master.LevelReached = 5;
		// Reloading returns the saved scores, level and sound flag. MasterVolume reads 1
		// afterwards even though 0.5 was set.
		Master.LoadPrefs();
		Assert.Equal(200, Master.CampaignScore);
		Assert.Equal(300, Master.BestCampaignScore);
		Assert.Equal(5, Master.LevelReached);
		Assert.False(Master.SoundOn);
		Assert.Equal(1f, Master.MasterVolume);
		Master.SoundOn = true;
		Assert.Equal(1f, AudioListener.volume);
	}

	[Fact]
	public void EasingRunsFromZeroToOne()
	{
		foreach (EasingType type in System.Enum.GetValues(typeof(EasingType)))
		{
			// Every easing type maps 0 to 0 and 1 to 1 to four decimals. Cubic is further along
			// than quadratic at the midpoint.
			Assert.Equal(0f, Easing.EaseOut(0f, type), 4);
			Assert.Equal(1f, Easing.EaseOut(1f, type), 4);
		}
		Assert.True(Easing.EaseOut(0.5f, EasingType.Cubic) > Easing.EaseOut(0.5f, EasingType.Quadratic));
	}
}
