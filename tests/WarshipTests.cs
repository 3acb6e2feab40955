/*
 * Checks how the warship takes hits: shells, bombs and crashing enemies raise DamageFactor and set
 * off sound, explosion, camera shake, health bar and game-over effects. Each test starts a mission
 * from the campaign arsenal through Playing, then delivers hits through Play.Hit, which calls the
 * warship's trigger directly. The expected factors are damage over a per-mission divisor: 120 in
 * Mission2, 100 in Mission1, 250 in Mission6.
 */
using UnityEngine;
using Xunit;

public class WarshipTests
{
	/// <summary>
	/// The mission started from the campaign's arsenal, up to the first frame that plays.
	/// </summary>
	private static Level Playing(string mission = "Mission1", bool intro = true)
	{
		Play.Start("Configurator", "MenuPrincipale", eGameMode.CAMPAIGN);
		Master.SelectedLevelName = mission;
		// With intro false the level is returned right after START's one second, while the intro
		// runs and the state is not yet PLAYING.
		return Play.Mission(intro);
	}

	private static float Damage()
	{
		return Play.Find<WarshipController>("Warship").DamageFactor;
	}

	private static GuiEntry Bar(string style)
	{
		// First entry of the last drawn GUI pass with this style, or null when nothing with that
		// style was drawn.
		return EngineHost.LastPass.Find(e => e.Style == style);
	}

	[Fact]
	public void ProjectileAndBombHitsDamageShakeAndShowTheirEffect()
	{
		Playing("Mission2");
		Transform warship = GameObject.Find("Warship").transform;
		Transform camera = Camera.main.transform;
		Vector3 still = camera.localPosition;
		GameObject shell = Play.Copy("Shell");
		Play.Hit(shell);
		// A shell adds 10 against 120; the bomb below adds 40 more, giving 50/120.
		Assert.Equal(10f / 120f, Damage(), 4);
		Assert.NotNull(GameObject.Find("DamageSound(Clone)"));
		// One frame after the hit the shell is gone and the camera is off its resting position.
		EngineHost.Frame();
		Assert.NotEqual(still, camera.localPosition);
		Assert.True(shell == null);
		GameObject bomb = Play.Copy("Bomb");
		Play.Hit(bomb);
		Assert.Equal(50f / 120f, Damage(), 4);
		Transform effect = GameObject.Find("DamageExplosion(Clone)").transform;
		Assert.Same(warship, effect.parent);
		Assert.Equal(1, effect.GetComponentInChildren<ParticleEmitter>().particleCount);
		GameObject unnamed = Play.Copy("Shell");
		// A projectile with an empty SourceName is ignored: no damage, it is not destroyed, and
		// after 0.5 s the camera is back where it started.
		unnamed.GetComponent<ProjectileController>().SourceName = string.Empty;
		Play.Hit(unnamed);
		EngineHost.Run(0.5f);
		Assert.Equal(50f / 120f, Damage(), 4);
		Assert.True(unnamed != null);
		Assert.Equal(still, camera.localPosition);
	}

	[Fact]
	public void CrashingEnemiesEndTheirStepAndWinAnObjectiveMission()
	{
		Level level = Playing("Mission2");
		EngineHost.Run(2.1f);
		LevelStep[] steps = level.LevelStepGroups[0].LevelSteps;
		Play.Hit(steps[0].EnemyGameObject);
		// A crashing enemy adds 20, ends its step as destroyed and adds 300 to the score; its
		// object is gone one frame later.
		Assert.Equal(20f / 120f, Damage(), 4);
		Assert.Equal(eLevelStepState.ENDED, steps[0].LevelStepState);
		Assert.True(steps[0].Destroyed);
		Assert.Equal(300, level.LevelScore);
		Assert.NotNull(GameObject.Find("DamageExplosion(Clone)"));
		EngineHost.Frame();
		Assert.True(steps[0].EnemyGameObject == null);
		Assert.Equal(eGameState.PLAYING, Master.GameState);
		Play.Hit(steps[1].EnemyGameObject);
		Assert.Equal(eGameState.WIN, Master.GameState);
	}

	[Fact]
	public void FullDamageExplodesTheShipStopsTheOceanAndEndsTheMission()
	{
		Playing();
		for (int i = 0; i < 3; i++)
			Play.Hit(Play.Copy("Bomb"));
		Assert.True(GameObject.Find("Fire").GetComponent<ParticleEmitter>().emit);
		Assert.Equal(0f, Play.Find<WaterSimple>("Ocean").ZSpeed);
		Assert.Equal(eGameState.GAMEOVER, Master.GameState);
		EngineHost.Run(0.5f);
		Assert.True(Play.Shows("GAME OVER"));
		Assert.Null(Bar("HealthBar"));
	}

	[Fact]
	public void AFatalCrashOfTheLastTargetIsNoWin()
	{
		Level level = Playing("Mission2");
		EngineHost.Run(2.1f);
		LevelStep[] steps = level.LevelStepGroups[0].LevelSteps;
		// Bombs and crashes add 40 + 40 + 20 + 20 = 120, full damage, so the last target's crash
		// gives GAMEOVER rather than WIN.
		Play.Hit(Play.Copy("Bomb"));
		Play.Hit(Play.Copy("Bomb"));
		Play.Hit(steps[0].EnemyGameObject);
		Play.Hit(steps[1].EnemyGameObject);
		Assert.Equal(eGameState.GAMEOVER, Master.GameState);
	}

	[Fact]
	public void HealthBarShrinksWithDamageAndItsHitBarFades()
	{
		Playing(intro: false);
		Assert.Null(Bar("HealthBar"));
		EngineHost.Run(2.1f);
		// Full width is 512; one shell takes Mission1's factor to 0.1, so 512 × 0.9 = 460.8, and
		// the red bar starts opaque, is about half faded at 0.5 s and gone by 1.05 s.
		Assert.Equal(512f, Bar("HealthBar").Value);
		Assert.Null(Bar("HealthRedBar"));
		Play.Hit(Play.Copy("Shell"));
		EngineHost.Frame();
		Assert.Equal(460.8f, Bar("HealthBar").Value, 2);
		Assert.Equal(1f, Bar("HealthRedBar").Alpha, 2);
		EngineHost.Run(0.5f);
		Assert.InRange(Bar("HealthRedBar").Alpha, 0.4f, 0.6f);
		EngineHost.Run(0.55f);
		Assert.Null(Bar("HealthRedBar"));
	}

	[Fact]
	public void HitsCountOnlyWhilePlaying()
	{
		Playing(intro: false);
		GameObject shell = Play.Copy("Shell");
		Play.Hit(shell);
		EngineHost.Frame();
		// A shell during the intro is ignored and left in place; after Win even a bomb does
		// nothing.
		Assert.Equal(0f, Damage());
		Assert.True(shell != null);
		EngineHost.Run(2.1f);
		Master.ActiveLevel.Win();
		Play.Hit(Play.Copy("Bomb"));
		Assert.Equal(0f, Damage());
	}

	[Theory]
	[InlineData(99f, "DamageSound(Clone)", "DamageExplosion(Clone)")]
	[InlineData(100f, "DamageExplosion(Clone)", "DamageSound(Clone)")]
	public void ProjectilesOfAHundredOrMoreActAsBombs(float damage, string effect, string other)
	{
		Playing("Mission6");
		GameObject shell = Play.Copy("Shell");
		shell.GetComponent<ProjectileController>().Damage = damage;
		Play.Hit(shell);
		// Below 100 the projectile plays the damage sound; at 100 it makes the bomb's explosion
		// instead; either way the factor is damage over 250.
		Assert.Equal(damage / 250f, Damage(), 4);
		Assert.NotNull(GameObject.Find(effect));
		Assert.Null(GameObject.Find(other));
	}

	[Fact]
	public void ExplodedBombsAndUnhurtEnemiesDoNoDamage()
	{
		Level level = Playing();
		GameObject bomb = Play.Copy("Bomb");
		// An already exploded bomb deals no damage and is expected gone after 1.1 s.
		bomb.GetComponent<BombController>().Exploded = true;
		Play.Hit(bomb);
		EngineHost.Run(1.1f);
		Assert.True(bomb == null);
		LevelStep step = level.LevelStepGroups[0].LevelSteps[0];
		// An enemy with DamageLevel 2 deals no damage when it hits, and its step stays CREATED.
		step.EnemyGameObject.GetComponent<EnemyControllerBase>().DamageLevel = 2;
		Play.Hit(step.EnemyGameObject);
		EngineHost.Frame();
		Assert.Equal(0f, Damage());
		Assert.Equal(eLevelStepState.CREATED, step.LevelStepState);
		Assert.True(step.EnemyGameObject != null);
	}
}
