/*
 * Registers one builder per mission, and a builder runs only when its scene is loaded. Build first
 * clears the shared template table. It then makes the warship with its four slots, explosion and
 * damage effects, and the camera, which rides the ship and has intro, win and game over paths.
 * Next come the HUD, music and ocean, the trajectory paths, and the inactive enemy and projectile
 * templates, and last a Level set to the mission's values. The step groups are passed as a
 * function and called only at the end of Build, because Step and Template read Scenes.Templates
 * and the static trajectories field, which Build fills first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mission scenes, one per mission ID of the menus: "Mission1" to "Mission6" and "Survivor".
/// Each holds what Level and WarshipController look up by name.
/// </summary>
public static class MissionScenes
{
	/// <summary>
	/// The paths of the scene being built; their points lie around the warship.
	/// </summary>
	private static Transform trajectories;

	/// <summary>
	/// Each mission's nextLevel is its own number plus one, from 2 for Mission1 to 7 for Mission6,
	/// and Survivor passes 0.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Mission1", () => Build(2, eObjectiveMode.SURVIVOR, 100f, "Protect the bay", () => new LevelStepGroup[]
		{
			Group("Aircraft from the north", false, Step("Aircraft", 1f, false), Step("Aircraft", 3f, false)),
			Group("Hold on: wave two", true, Step("Aircraft", 1f, false), Step("Aircraft", 2f, false))
		}));
		// Mission2 is the only OBJECTIVE mission and the only one whose steps require destruction,
		// so each of its two gunboats is worth 300 instead of 100.
		EngineHost.RegisterScene("Mission2", () => Build(3, eObjectiveMode.OBJECTIVE, 120f, "Sink the gunboats in red", () => new LevelStepGroup[]
		{
			Group("Gunboats ahead", false, Step("Gunboat", 1f, true), Step("Gunboat", 2f, true)),
			Group("Air cover", true, Step("Aircraft", 1f, false))
		}));
		EngineHost.RegisterScene("Mission3", () => Build(4, eObjectiveMode.SURVIVOR, 150f, "Through the narrows", () => new LevelStepGroup[]
		{
			Group("Boats in the narrows", true, Step("Gunboat", 1f, false), Step("Gunboat", 2f, false)),
			Group("Aircraft", false, Step("Aircraft", 1f, false)),
			Group("Last boats", false, Step("Gunboat", 2f, false))
		}));
		EngineHost.RegisterScene("Mission4", () => Build(5, eObjectiveMode.SURVIVOR, 150f, "Bombers at night", () => new LevelStepGroup[]
		{
			Group("Bombers", false, Step("Aircraft", 1f, false), Step("Aircraft", 1.5f, false)),
			Group("More bombers", true, Step("Aircraft", 1f, false), Step("Aircraft", 2f, false))
		}));
		EngineHost.RegisterScene("Mission5", () => Build(6, eObjectiveMode.SURVIVOR, 200f, "The long crossing", () => new LevelStepGroup[]
		{
			Group("First wave", false, Step("Gunboat", 1f, false)),
			Group("Second wave", true, Step("Aircraft", 1f, false), Step("Gunboat", 2f, false)),
			Group("Third wave", false, Step("Aircraft", 1f, false), Step("Aircraft", 2f, false))
		}));
		EngineHost.RegisterScene("Mission6", () => Build(7, eObjectiveMode.SURVIVOR, 250f, "The whole fleet", () => new LevelStepGroup[]
		{
			Group("The fleet", true, Step("Gunboat", 1f, false), Step("Aircraft", 2f, false), Step("Gunboat", 3f, false)),
			Group("Their air wing", false, Step("Aircraft", 1f, false), Step("Aircraft", 2f, false))
		}));
		// C# evaluates Build before the right side of the assignment, so by the time the
		// EnemySteps array is made, Template and trajectories already refer to this scene's
		// objects. The groups function returns an empty array.
		EngineHost.RegisterScene("Survivor", () => Build(0, eObjectiveMode.SURVIVOR, 300f, "Survive", () => new LevelStepGroup[0]).EnemySteps = new EnemyStep[]
		{
			new EnemyStep { Enemy = Template("Aircraft"), TrajectoriesGroup = trajectories, Score = 100, Speed = 1f },
			new EnemyStep { Enemy = Template("Gunboat"), TrajectoriesGroup = trajectories, Score = 150, Speed = 0.5f },
			new EnemyStep { Enemy = Template("Aircraft"), TrajectoriesGroup = trajectories, Score = 200, Speed = 2f }
		});
	}

	private static LevelStepGroup Group(string message, bool waitAllDestroyed, params LevelStep[] steps)
	{
		// Every group shows its message after 0.5 and takes the trajectories of whichever scene is
		// being built when it is called.
		return new LevelStepGroup { Message = message, MessageDelay = 0.5f, WaitAllDestroyed = waitAllDestroyed, LevelSteps = steps, TrajectoriesGroup = trajectories };
	}

	private static LevelStep Step(string enemy, float delay, bool destroyRequired)
	{
		// The score follows from destroyRequired: 300 when the enemy must be destroyed, 100
		// otherwise. UseStepGroupAngle is true for every step made here.
		return new LevelStep { Enemy = Template(enemy), TrajectoriesGroup = trajectories, Delay = delay, DestroyRequired = destroyRequired, Score = destroyRequired ? 300 : 100, UseStepGroupAngle = true };
	}

	private static Transform Template(string name)
	{
		// The dictionary indexer throws KeyNotFoundException for a name that Inactive did not
		// register during the current Build.
		return Scenes.Templates[name].transform;
	}

	/// <summary>
	/// The scene's objects; the step groups are made once the templates they release exist.
	/// </summary>
	private static Level Build(int nextLevel, eObjectiveMode mode, float resistance, string intro, Func<LevelStepGroup[]> groups)
	{
		// Clearing first leaves the table holding only this mission's templates.
		Scenes.Templates.Clear();

		GameObject warship = Scenes.Add("Warship");
		WarshipController controller = warship.AddComponent<WarshipController>();
		warship.AddComponent<Rigidbody>();
		warship.AddComponent<Collider>();
		// These slot children use the same names as the GroupID values of Scenes.Items.
		foreach (string slot in new string[] { "GUN 1", "GUN 2", "CANNON 1", "CANNON 2" })
			Scenes.Add(slot, warship.transform);
		GameObject explosion = Scenes.Add("Explosion", warship.transform);
		explosion.AddComponent<EmitterController>();
		Scenes.Add("Fire", explosion.transform).AddComponent<ParticleEmitter>();
		controller.Explosion = explosion.transform;
		// Inactive also enters DamageExplosion and DamageSound into Templates.
		controller.DamageExplosion = Inactive("DamageExplosion").transform;
		Scenes.Add("Sparks", controller.DamageExplosion).AddComponent<ParticleEmitter>();
		controller.DamageSound = Inactive("DamageSound").transform;
		controller.DamageSound.gameObject.AddComponent<AudioSource>().clip = new AudioClip("Hit");

		Transform camera = Scenes.Camera();
		// Parenting puts the camera at (0, 10, -20) relative to the ship. That is where IntroPath
		// ends and where WinPath and GameOverPath begin. The paths are children of the warship, so
		// their points move with it.
		camera.parent = warship.transform;
		camera.localPosition = new Vector3(0f, 10f, -20f);
		CameraSplineController cameraPaths = camera.gameObject.AddComponent<CameraSplineController>();
		cameraPaths.IntroPath = Path("IntroPath", warship.transform, new Vector3(30f, 30f, 60f), new Vector3(0f, 10f, -20f));
		cameraPaths.WinPath = Path("WinPath", warship.transform, new Vector3(0f, 10f, -20f), new Vector3(0f, 40f, -60f));
		cameraPaths.GameOverPath = Path("GameOverPath", warship.transform, new Vector3(0f, 10f, -20f), new Vector3(20f, 5f, 10f));
		camera.gameObject.AddComponent<Shake>();

		Scenes.Add("GUIMessageIntro").AddComponent<GUIMessage>();
		Scenes.Add("GUIMessage").AddComponent<GUIMessage>();
		GameObject guiMain = Scenes.Add("GUIMain");
		guiMain.AddComponent<GUIHelp>().enabled = false;
		guiMain.AddComponent<MenuEnd>();
		guiMain.AddComponent<GUIAmmo>();
		GameObject music = Scenes.Add("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<AudioSequenceManager>().Clips = new AudioClip[] { new AudioClip("MISSION"), new AudioClip("WIN") };
		Scenes.Add("Ocean").AddComponent<WaterSimple>().ZSpeed = 1f;
		Scenes.Add("MainController").AddComponent<MainController>().gameObject.AddComponent<GUIFire>();

		// This must be assigned before Enemy and groups run, because Group, Step and the Survivor
		// steps read this field.
		trajectories = Scenes.Add("Trajectories").transform;
		trajectories.gameObject.AddComponent<SplineManager>().Trajectories = new List<Transform>
		{
			Path("FromAhead", trajectories, new Vector3(0f, 20f, 200f), new Vector3(0f, 8f, 60f), new Vector3(0f, 2f, 5f)),
			Path("FromTheSide", trajectories, new Vector3(150f, 10f, 100f), new Vector3(40f, 5f, 40f), new Vector3(2f, 1f, 2f))
		};
		Enemy("Aircraft", camera, 10f);
		Enemy("Gunboat", camera, 20f);
		// The shell and the bomb carry the name of the enemy type that fires them. A bomb does 40
		// damage and a shell 10.
		ProjectileController shell = Inactive("Shell").AddComponent<ProjectileController>();
		shell.SourceName = "Gunboat";
		shell.Damage = 10f;
		shell.gameObject.AddComponent<Collider>();
		BombController bomb = Inactive("Bomb").AddComponent<BombController>();
		bomb.SourceName = "Aircraft";
		bomb.Damage = 40f;
		bomb.gameObject.AddComponent<Collider>();

		Level level = Scenes.Add("Level").AddComponent<Level>();
		level.NextLevel = nextLevel;
		level.ObjectiveMode = mode;
		level.Resistance = resistance;
		level.IntroMessage = intro;
		level.Warship = warship.transform;
		level.TargetTextureGreen = Scenes.Blank("TargetGreen");
		level.TargetTextureRed = Scenes.Blank("TargetRed");
		// The groups are made here, when every template they name already exists.
		level.LevelStepGroups = groups();
		return level;
	}

	/// <summary>
	/// An inactive template, kept by name for the host's trigger contacts.
	/// </summary>
	private static GameObject Inactive(string name)
	{
		GameObject template = Scenes.Add(name);
		// The template stays inactive, and the indexer overwrites an entry with the same name
		// instead of throwing.
		template.active = false;
		Scenes.Templates[name] = template;
		return template;
	}

	/// <summary>
	/// An enemy that crashes into the ship: it arrives at DamageLevel 3.
	/// </summary>
	private static void Enemy(string name, Transform camera, float damage)
	{
		GameObject enemy = Inactive(name);
		EnemyControllerBase controller = enemy.AddComponent<EnemyControllerBase>();
		controller.Damage = damage;
		// A DamageLevel of 3 from the start means that EnemyControllerBase.EndedCallback reports
		// this enemy as destroyed when it ends.
		controller.DamageLevel = 3;
		enemy.AddComponent<SplineController>();
		enemy.AddComponent<MenuGUITarget>().TargetCamera = camera;
		enemy.AddComponent<Collider>();
	}

	/// <summary>
	/// A path: a Transform whose children are its points.
	/// </summary>
	private static Transform Path(string name, Transform parent, params Vector3[] points)
	{
		Transform path = Scenes.Add(name, parent).transform;
		for (int i = 0; i < points.Length; i++)
			Scenes.Add(name + i, path).transform.localPosition = points[i];
		return path;
	}
}
