/*
 * Drives whole missions from the arsenal screen through Play and EngineHost, and checks the
 * loadout, step timing, win and game-over handling and what CONTINUE saves afterwards. Each test
 * starts over with Arsenal, which resets the engine through Play.Start, then seeds PlayerPrefs or
 * Master fields before START, so the values are in place when the mission reads them. Time
 * advances only through EngineHost.Run and Frame, so every timed assertion depends on the seconds
 * already run before it. Play.Hit and direct level calls take effect within the same call, so
 * their results are asserted at once.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MissionTests
{
	/// <summary>
	/// The arsenal of the game mode with the mission chosen, as the mission lists leave it.
	/// </summary>
	private static void Arsenal(string mission, eGameMode mode = eGameMode.CAMPAIGN)
	{
		// Play.Start already runs one second, so the arsenal is on screen when the mission name is
		// set, ahead of any START click.
		Play.Start("Configurator", "MenuPrincipale", mode);
		Master.SelectedLevelName = mission;
	}

	private static bool Near(Vector3 expected, Vector3 actual)
	{
		// Tolerance of 0.01 units for comparing camera positions after their moves.
		return Vector3.Distance(expected, actual) < 0.01f;
	}

	[Fact]
	public void StartMountsTheLoadoutShowsTheIntroThenPlays()
	{
		Arsenal("Mission1");
		// Seeded after the arsenal loads and before START: the test expects GUN 1 to carry ammo
		// 42, and CANNON 2 to mount the weapon named by its string key with ammo 7 read under that
		// name.
		PlayerPrefs.SetInt("G1B1", 42);
		PlayerPrefs.SetString("CANNON 2", "C2C3");
		PlayerPrefs.SetInt("C2C3", 7);
		Play.Click("START");
		Assert.False(Play.Shows("Protect the bay"));
		Assert.Equal("B1(Clone)", GameObject.Find("GUN 1").transform.GetChild(0).name);
		Assert.Equal(42, GameObject.Find("GUN 1").GetComponentInChildren<GunsController>().Ammo);
		Assert.Equal(7, GameObject.Find("CANNON 2").GetComponentInChildren<GunsController>().Ammo);
		// GUN 2 has nothing seeded and is expected to stay empty.
		Assert.Equal(0, GameObject.Find("GUN 2").transform.GetChildCount());
		Assert.Equal(100f, Play.Find<WarshipController>("Warship").Resistance);
		// Click has already run one second, so the intro text is expected by 2.5 s while the state
		// is still MENU.
		EngineHost.Run(1.5f);
		Assert.True(Play.Shows("Protect the bay"));
		Assert.Equal(eGameState.MENU, Master.GameState);
		EngineHost.Run(0.6f);
		// PLAYING follows within 0.6 s more, with GUIHelp on and the camera at its play position.
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		Assert.True(Play.Find<GUIHelp>("GUIMain").enabled);
		Assert.True(Near(new Vector3(0f, 10f, -20f), Camera.main.transform.localPosition));
		// The first group's message replaces the intro within another 0.6 s.
		EngineHost.Run(0.6f);
		Assert.True(Play.Shows("Aircraft from the north"));
	}

	/// <summary>
	/// With the same seeded prefs, campaign gives resistance 800 and keeps the stored ammo 42,
	/// while single mission and infinite give 1000 and 1200 with fixed ammo 100 and 1000 instead.
	/// </summary>
	[Theory]
	[InlineData(eGameMode.CAMPAIGN, "Mission1", 800f, 42)]
	[InlineData(eGameMode.SINGLEMISSION, "Mission1", 1000f, 100)]
	[InlineData(eGameMode.INFINITE, "Survivor", 1200f, 1000)]
	public void ArmourBonusAndAmmoFollowTheGameMode(eGameMode mode, string mission, float resistance, int ammo)
	{
		Arsenal(mission, mode);
		PlayerPrefs.SetInt("G1B1", 42);
		PlayerPrefs.SetInt("M1A1", 50);
		PlayerPrefs.SetInt("M1A2", 100);
		foreach (string owned in new[] { "FLM1A1", "FLM1A2", "FSM1A1", "FSM1A2" })
			PlayerPrefs.SetInt(owned, 1);
		Play.Click("START");
		Assert.Equal(resistance, Play.Find<WarshipController>("Warship").Resistance);
		Assert.Equal(ammo, GameObject.Find("GUN 1").GetComponentInChildren<GunsController>().Ammo);
	}

	[Fact]
	public void StepsReleaseTheirEnemiesAfterTheirDelayThenTheNextGroupStarts()
	{
		Arsenal("Mission2");
		Level level = Play.Mission();
		LevelStepGroup[] groups = level.LevelStepGroups;
		LevelStep first = groups[0].LevelSteps[0];
		// The step is changed before it spawns, so the test can check that speed, loops and offset
		// reach its SplineController.
		first.Speed = 2f;
		first.Loops = 3;
		first.SplineOffset = new Vector3(0f, 0f, 5f);
		// No enemy exists at 0.9 s; frames then advance one at a time, at most ten, until the step
		// has spawned.
		EngineHost.Run(0.9f);
		Assert.Null(GameObject.Find("Gunboat(Clone)"));
		for (int i = 0; i < 10 && first.EnemyGameObject == null; i++)
			EngineHost.Frame();
		// One more frame so the spline controller has placed the enemy on its path.
		EngineHost.Frame();
		SplineController path = first.EnemyGameObject.GetComponent<SplineController>();
		Vector3 start = Play.Find<SplineManager>("Trajectories").Trajectories[groups[0].TrajectoryIndex].GetChild(0).localPosition;
		// Expected start: warship position, plus the trajectory's first point rotated by the group
		// angle, plus the step offset, within 1 unit.
		Assert.True(Vector3.Distance(level.Warship.position + groups[0].StepGroupAngle * start + first.SplineOffset, path.transform.position) < 1f);
		Assert.Equal(new object[] { 2f, 3, first.SplineOffset, groups[0].StepGroupAngle, groups[0].TrajectoryIndex }, new object[] { path.SpeedFactor, path.Loops, path.SplineOffset, path.Angle, path.TrajectoryIndex });
		Assert.Same(level.Warship, path.ReferenceObject);
		Assert.Same(first.EnemyGameObject.GetComponent<EnemyControllerBase>().Target, level.Warship);
		// First-group enemies carry the red target texture; the second group's are expected green.
		Assert.Equal("TargetRed", first.EnemyGameObject.GetComponent<MenuGUITarget>().TargetTexture.name);
		Assert.Same(groups[0], level.ActiveStepGroup);
		// The active group switches within 1 s, and the next group's enemy exists 1.1 s after
		// that.
		EngineHost.Run(1f);
		Assert.Same(groups[1], level.ActiveStepGroup);
		EngineHost.Run(1.1f);
		Assert.Equal("TargetGreen", groups[1].LevelSteps[0].EnemyGameObject.GetComponent<MenuGUITarget>().TargetTexture.name);
	}

	[Fact]
	public void GroupsWaitForTheirEnemiesOnlyWithWaitAllDestroyed()
	{
		Arsenal("Mission3");
		Level level = Play.Mission();
		LevelStepGroup[] groups = level.LevelStepGroups;
		// After 2.2 s both enemies of group 0 exist; the group stays active after one hit and
		// advances only when the second is hit.
		EngineHost.Run(2.2f);
		Play.Hit(groups[0].LevelSteps[0].EnemyGameObject);
		Assert.Same(groups[0], level.ActiveStepGroup);
		Play.Hit(groups[0].LevelSteps[1].EnemyGameObject);
		Assert.Same(groups[1], level.ActiveStepGroup);
		// Group 1 gives way to group 2 on time alone, without any hits; WIN comes between 1.8 and
		// 2.0 s later.
		EngineHost.Run(1.1f);
		Assert.Same(groups[2], level.ActiveStepGroup);
		EngineHost.Run(1.8f);
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		EngineHost.Run(0.2f);
		Assert.Equal(eGameState.WIN, Master.GameState);
	}

	[Fact]
	public void SurvivorSendsGrowingWavesOnAndOn()
	{
		Arsenal("Survivor", eGameMode.INFINITE);
		Level level = Play.Mission();
		List<LevelStepGroup> waves = new List<LevelStepGroup>();
		// Records each distinct active group in order, for at most 3000 frames, until eight waves
		// have been seen.
		for (int i = 0; i < 3000 && waves.Count < 8; i++)
		{
			if (!waves.Contains(level.ActiveStepGroup))
				waves.Add(level.ActiveStepGroup);
			EngineHost.Frame();
		}
		// Wave sizes grow by one per wave up to five and then stay at five.
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 5, 5, 5 }, waves.ConvertAll(w => w.LevelSteps.Length));
		Assert.Equal("Incoming step 8", waves[7].Message);
		Assert.True(Play.Shows("Incoming step 8"));
		// Only the first seven waves are checked; each step must match an entry of
		// level.EnemySteps by enemy, score and speed and must have spawned.
		foreach (LevelStepGroup wave in waves.GetRange(0, 7))
			Assert.All(wave.LevelSteps, s => Assert.Contains(level.EnemySteps, e => e.Enemy == s.Enemy && e.Score == s.Score && e.Speed == s.Speed && s.EnemyGameObject != null));
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SurvivorMissionIsWonWhenItsLastGroupIsThrough()
	{
		Arsenal("Mission1");
		Level level = Play.Mission();
		// By 5.5 s both enemies of the second group exist; hitting only one keeps the state
		// PLAYING.
		EngineHost.Run(5.5f);
		Play.Hit(level.LevelStepGroups[1].LevelSteps[0].EnemyGameObject);
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		Play.Hit(level.LevelStepGroups[1].LevelSteps[1].EnemyGameObject);
		Assert.Equal(eGameState.WIN, Master.GameState);
		Assert.False(Play.Find<GUIFire>("MainController").enabled);
		AudioSource music = Play.Find<AudioSource>("Music");
		Assert.True(music.isPlaying);
		Assert.Equal("WIN", music.clip.name);
		// After 3.1 s the camera is at its end view and the summary shows the 200 score.
		EngineHost.Run(3.1f);
		Assert.True(Near(new Vector3(0f, 40f, -60f), Camera.main.transform.localPosition));
		Assert.True(Play.Shows("MISSION COMPLETE"));
		Assert.True(Play.Shows("SCORE: 200"));
	}

	[Fact]
	public void WinIsReachedOnlyOnce()
	{
		Arsenal("Mission2");
		Level level = Play.Mission();
		EngineHost.Run(3.2f);
		Play.Hit(level.LevelStepGroups[0].LevelSteps[0].EnemyGameObject);
		Play.Hit(level.LevelStepGroups[0].LevelSteps[1].EnemyGameObject);
		Assert.Equal(eGameState.WIN, Master.GameState);
		EngineHost.Run(3.1f);
		// After WIN, an ending callback from a later enemy must not undo it: the end window stays
		// visible and the camera stays at its win position.
		level.LevelStepGroups[1].LevelSteps[0].EnemyGameObject.GetComponent<EnemyControllerBase>().EndedCallback();
		EngineHost.Frame();
		Assert.Equal(eViewState.VISIBLE, Play.Find<MenuEnd>("GUIMain").WindowState);
		Assert.True(Near(new Vector3(0f, 40f, -60f), Camera.main.transform.localPosition));
	}

	[Fact]
	public void ContinueAfterACampaignWinKeepsTheProgress()
	{
		Arsenal("Mission1");
		PlayerPrefs.SetInt("M1A1", 50);
		// Credits are read before the mission so the reward can be checked as a difference.
		int credits = Master.Credits;
		Level level = Play.Mission();
		// The test expects this ammo left in GUN 1 at the win to be written back to G1B1 on
		// CONTINUE.
		GameObject.Find("GUN 1").GetComponentInChildren<GunsController>().Ammo = 60;
		EngineHost.Run(5.5f);
		Play.Hit(level.LevelStepGroups[1].LevelSteps[0].EnemyGameObject);
		Play.Hit(level.LevelStepGroups[1].LevelSteps[1].EnemyGameObject);
		EngineHost.Run(1f);
		Play.Click("CONTINUE");
		Assert.True(Play.Shows("Campaign"));
		// Campaign level and reached level both step from 1 to 2, and the score of 200 is added to
		// the credits.
		Assert.Equal(new[] { 2, 2, 200, credits + 200 }, new[] { Master.LevelCampaign, Master.LevelReached, Master.CampaignScore, Master.Credits });
		Assert.Equal(60, PlayerPrefs.GetInt("G1B1"));
		Assert.Equal(93, PlayerPrefs.GetInt("M1A1"));
	}

	/// <summary>
	/// Single mission adds 300 to the stored 700, giving 1000, and pays nothing; campaign keeps
	/// 700, pays 300 and moves LevelCampaign from 6 to 7 while LevelReached stays 6.
	/// </summary>
	[Theory]
	[InlineData(eGameMode.SINGLEMISSION, "Mission1", 300, 1000, 800, 0, 6)]
	[InlineData(eGameMode.CAMPAIGN, "Mission6", 300, 700, 800, 300, 7)]
	public void ContinueAfterAWinKeepsWhatItsModeKeeps(eGameMode mode, string mission, int score, int single, int survivor, int paid, int campaign)
	{
		Arsenal(mission, mode);
		Master.SingleMissionScore = 700;
		Master.SurvivorScore = 800;
		Master.LevelCampaign = 6;
		Master.LevelReached = 6;
		int credits = Master.Credits;
		Level level = Play.Mission();
		level.LevelScore = score;
		// Win is called directly, so no enemies need be hit; 0.5 s then brings up CONTINUE.
		level.Win();
		EngineHost.Run(0.5f);
		Play.Click("CONTINUE");
		Assert.Equal(new[] { single, survivor, credits + paid, campaign, 6 }, new[] { Master.SingleMissionScore, Master.SurvivorScore, Master.Credits, Master.LevelCampaign, Master.LevelReached });
		Assert.Equal("MenuPrincipale", Master.ActiveMenuView);
	}

	[Fact]
	public void SurvivorRunKeepsANewBestScoreAtGameOver()
	{
		Arsenal("Survivor", eGameMode.INFINITE);
		// A stored best of 50 must be beaten by one hit enemy's score, which becomes the new best
		// and is also paid as credits.
		Master.SurvivorScore = 50;
		int credits = Master.Credits;
		Level level = Play.Mission();
		EngineHost.Run(0.1f);
		Play.Hit(level.ActiveStepGroup.LevelSteps[0].EnemyGameObject);
		int score = level.LevelScore;
		// Bombs keep hitting until the state leaves PLAYING.
		while (Master.GameState == eGameState.PLAYING)
			Play.Hit(Play.Copy("Bomb"));
		EngineHost.Run(0.5f);
		Play.Click("CONTINUE");
		Assert.True(score > 50);
		Assert.Equal(new[] { score, credits + score }, new[] { Master.SurvivorScore, Master.Credits });
	}

	[Fact]
	public void GameOverStopsTheDisplaysAndContinueSavesNothing()
	{
		Arsenal("Mission1");
		int credits = Master.Credits;
		Play.Mission();
		GameObject.Find("GUN 1").GetComponentInChildren<GunsController>().Ammo = 60;
		// Each bomb adds 40 damage, so three give 120 against Mission1's resistance of 100, which
		// ends the mission with GAMEOVER at once.
		for (int i = 0; i < 3; i++)
			Play.Hit(Play.Copy("Bomb"));
		Assert.Equal(eGameState.GAMEOVER, Master.GameState);
		Assert.False(Play.Find<GUIFire>("MainController").enabled);
		Assert.False(Play.Find<GUIAmmo>("GUIMain").enabled);
		EngineHost.Run(3.1f);
		Assert.True(Near(new Vector3(20f, 5f, 10f), Camera.main.transform.localPosition));
		Assert.True(Play.Shows("GAME OVER"));
		Assert.False(Play.Shows("FIRE"));
		Play.Click("CONTINUE");
		Assert.True(Play.Shows("Campaign"));
		// Nothing is saved: progress, score and credits stay, and G1B1 still reads 100 rather than
		// the 60 left in the gun.
		Assert.Equal(new[] { 1, 1, 0, credits }, new[] { Master.LevelCampaign, Master.LevelReached, Master.CampaignScore, Master.Credits });
		Assert.Equal(100, PlayerPrefs.GetInt("G1B1"));
	}
}
