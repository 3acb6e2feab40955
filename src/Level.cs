/*
 * Runs one mission from start to result. Start reads the weapon and upgrade choices saved in
 * PlayerPrefs for the current game mode, spawns the weapons under fixed scene anchors, sets the
 * warship's resistance, registers this instance as Master.ActiveLevel, and plays the intro camera,
 * which calls InitMission when it ends. InitMission loads step group 0 and sets the state to
 * PLAYING. FixedUpdate then releases the active group's enemies as their delays pass.
 * UpdateLevelState and NextStep move to the next group and decide the win, and ConfirmWin writes
 * scores, credits and remaining ammo back to Master and PlayerPrefs.
 */
using UnityEngine;

public class Level : MonoBehaviour 
{
	/// <summary>
	/// ConfirmWin stores this as Master.LevelCampaign. When it is below 7, it also raises
	/// Master.LevelReached.
	/// </summary>
	public int NextLevel;
	
	/// <summary>
	/// Chooses the win rule. OBJECTIVE wins in UpdateLevelState once every required target is
	/// destroyed. SURVIVOR wins in NextStep when the last group finishes.
	/// </summary>
	public eObjectiveMode	ObjectiveMode = eObjectiveMode.SURVIVOR;
	/// <summary>
	/// Start copies this base value to the warship before it adds any upgrade bonus.
	/// </summary>
	public float Resistance = 500;
	/// <summary>
	/// Start shows this text through GUIMessageIntro with the arguments 6 and 1.
	/// </summary>
	public string IntroMessage = string.Empty;
	
	/// <summary>
	/// Authored groups, played in index order in every mode except INFINITE. INFINITE builds its
	/// groups from EnemySteps instead.
	/// </summary>
	public LevelStepGroup[] LevelStepGroups;
	/// <summary>
	/// Pool that INFINITE groups draw from. It must hold at least one entry, because index 0 is
	/// read even when the random range is empty.
	/// </summary>
	public EnemyStep[] EnemySteps;

	/// <summary>
	/// Must carry a WarshipController. Every spawned enemy uses it as both spline reference and
	/// target.
	/// </summary>
	public Transform Warship;
	
	/// <summary>
	/// Marker textures. Red marks enemies whose step is DestroyRequired, and green marks all
	/// others.
	/// </summary>
	public Texture TargetTextureGreen;
	public Texture TargetTextureRed;

	/// <summary>
	/// Added by ConfirmWin to the campaign or single mission score, or compared with the survivor
	/// best.
	/// </summary>
	[HideInInspector]
	public int LevelScore;
	
	//------------------------------ MISSION INFO ------------------------------
	
	[HideInInspector]
	public LevelStepGroup ActiveStepGroup;
	
	/// <summary>
	/// Index of ActiveStepGroup. NextStep passes this plus one to SetStepGroup.
	/// </summary>
	private int currentStepGroupIndex;
	/// <summary>
	/// Seconds since the active group was set. SetStepGroup resets it, and FixedUpdate compares it
	/// with each step's Delay.
	/// </summary>
	private float elapsedFromLevelStepGroup;

	//------------------------------ CANNON INFO ------------------------------
	[HideInInspector]
	public int initialAmmoGun1;
	[HideInInspector]
	public int initialAmmoGun2;
	[HideInInspector]
	public int initialAmmoCannon1;
	[HideInInspector]
	public int initialAmmoCannon2;
	/// <summary>
	/// The four spawned weapons, or null when nothing was saved for that slot. InitMission uses
	/// gun1 without a check, so a level cannot start without a first gun.
	/// </summary>
	[HideInInspector]
	public GameObject gun1;
	[HideInInspector]
	public GameObject gun2;
	[HideInInspector]
	public GameObject cannon1;
	[HideInInspector]
	public GameObject cannon2;
	
	//------------------------------ GAME PLAY INFO ------------------------------
	[HideInInspector]
	public int			gunHit;
	[HideInInspector]
	public int			cannonHit;
	/// <summary>
	/// Saved selection names. The full name is the PlayerPrefs key for campaign ammo, and the name
	/// without its first two characters is the Resources path.
	/// </summary>
	private string 		selectedGUN1 = string.Empty;
	private string 		selectedGUN2 = string.Empty;
	private string 		selectedCANNON1 = string.Empty;
	private string 		selectedCANNON2 = string.Empty;
	private bool		M1S1 = false;
	/// <summary>
	/// Saved upgrade levels. Any positive value adds a resistance bonus in Start.
	/// </summary>
	private int			selectedM1A1;
	private int			selectedM1A2;
	
	
	//----------------------------------------------------------------------------------------------
	/// Controlar si el Level ha finalizado.
	/// <summary>
	//----------------------------------------------------------------------------------------------
	public void UpdateLevelState()
	{
		// This flag is reused for two separate checks: the objective check over all groups, and
		// the completion check of the active group.
		bool stepCompleted = true;

		// In OBJECTIVE mode the mission is won once every required target across all groups has
		// ended and been destroyed; steps not marked DestroyRequired are ignored.
		if(ObjectiveMode == eObjectiveMode.OBJECTIVE)
		{
			foreach(LevelStepGroup levelGroup in LevelStepGroups)
			{
				foreach(LevelStep levelStep in levelGroup.LevelSteps)
				{
					if(levelStep.DestroyRequired)
					{
						if(!(levelStep.LevelStepState == eLevelStepState.ENDED && levelStep.Destroyed))
						{
							stepCompleted = false;
						}
					}
				}
			}

			if(stepCompleted)
			{
				Win();
			}
		}
		
		// Reset is needed because the objective check may have left the flag false, and that must
		// not block the group check.
		stepCompleted = true;
		
		// The group counts as finished only when every one of its steps is ENDED. Advancing goes
		// through Master.ActiveLevel, which Start set to this instance.
		foreach(LevelStep stepIterator in ActiveStepGroup.LevelSteps)
		{
			if(stepIterator.LevelStepState != eLevelStepState.ENDED)
			{
				stepCompleted = false;
			}
		}
		
		if(stepCompleted)
		{
			Master.ActiveLevel.NextStep();
		}
	}
	
	//----------------------------------------------------------------------------------------------
	/// Initialize
	/// <summary>
	//----------------------------------------------------------------------------------------------
	private void Start()
	{
		Master.MenuEnd = false;

		// Each mode reads its own set of keys, so selections made for one mode do not overwrite
		// another's. The final branch covers every mode except CAMPAIGN and SINGLEMISSION,
		// including INFINITE. A missing key yields no weapon or upgrade level 0.
		if(Master.GameMode == eGameMode.CAMPAIGN)
		{
			selectedGUN1 = PlayerPrefs.GetString("GUN 1", string.Empty);
			selectedGUN2 = PlayerPrefs.GetString("GUN 2", string.Empty);
			selectedCANNON1 = PlayerPrefs.GetString("CANNON 1", string.Empty);
			selectedCANNON2 = PlayerPrefs.GetString("CANNON 2", string.Empty);
			selectedM1A1 = PlayerPrefs.GetInt("M1A1", 0);
			selectedM1A2 = PlayerPrefs.GetInt("M1A2", 0);
		}
		else if(Master.GameMode == eGameMode.SINGLEMISSION)
		{
			selectedGUN1 = PlayerPrefs.GetString("L_GUN 1", string.Empty);
			selectedGUN2 = PlayerPrefs.GetString("L_GUN 2", string.Empty);
			selectedCANNON1 = PlayerPrefs.GetString("L_CANNON 1", string.Empty);
			selectedCANNON2 = PlayerPrefs.GetString("L_CANNON 2", string.Empty);
			selectedM1A1 = PlayerPrefs.GetInt("FLM1A1", 0);
			selectedM1A2 = PlayerPrefs.GetInt("FLM1A2", 0);
		}
		else
		{
			selectedGUN1 = PlayerPrefs.GetString("S_GUN 1", string.Empty);
			selectedGUN2 = PlayerPrefs.GetString("S_GUN 2", string.Empty);
			selectedCANNON1 = PlayerPrefs.GetString("S_CANNON 1", string.Empty);
			selectedCANNON2 = PlayerPrefs.GetString("S_CANNON 2", string.Empty);
			selectedM1A1 = PlayerPrefs.GetInt("FSM1A1", 0);
			selectedM1A2 = PlayerPrefs.GetInt("FSM1A2", 0);
		}

		// Setting Guns
		if(!string.IsNullOrEmpty(selectedGUN1))
		{
			// Substring(2) drops two leading characters to get the Resources path, so a saved name
			// shorter than two characters throws here.
			gun1 = Instantiate(Resources.Load(selectedGUN1.Substring(2), typeof(GameObject))) as GameObject;
			// The anchor "GUN 1" must exist in the scene, because Find returns null otherwise.
			// Zeroing localPosition places the weapon exactly on its anchor.
			gun1.transform.parent = GameObject.Find("GUN 1").transform;
			
			gun1.transform.localPosition = Vector3.zero;
			
			// Slots get button indices 0 to 3 in the order gun 1, gun 2, cannon 1, cannon 2.
			gun1.GetComponent<CannonController>().ButtonIndex = 0;
			if(Master.GameMode == eGameMode.CAMPAIGN)
			{
				// Campaign ammo is the count that ConfirmWin last saved under the full name. A
				// missing key gives 0.
				gun1.GetComponentInChildren<GunsController>().Ammo = PlayerPrefs.GetInt(selectedGUN1, 0);
			}
			else if(Master.GameMode == eGameMode.INFINITE)
			{
				// INFINITE multiplies the prefab's ammo by ten, so 50 becomes 500. SINGLEMISSION
				// keeps the prefab value.
				gun1.GetComponentInChildren<GunsController>().Ammo *= 10;
			}
			
			if(M1S1)
			{
				gun1.GetComponent<CannonController>().FOVMax -= 5;
			}
			
			// Captured after the mode adjustments, so it holds the ammo the mission really starts
			// with.
			initialAmmoGun1 = gun1.GetComponentInChildren<GunsController>().Ammo;
		}
		
		// Setting Guns
		if(!string.IsNullOrEmpty(selectedGUN2))
		{
			gun2 = Instantiate(Resources.Load(selectedGUN2.Substring(2), typeof(GameObject))) as GameObject;
			gun2.transform.parent = GameObject.Find("GUN 2").transform;
			
			gun2.transform.localPosition = Vector3.zero;
			
			gun2.GetComponent<CannonController>().ButtonIndex = 1;
			
			if(Master.GameMode == eGameMode.CAMPAIGN)
			{
				gun2.GetComponentInChildren<GunsController>().Ammo = PlayerPrefs.GetInt(selectedGUN2, 0);
			}
			else if(Master.GameMode == eGameMode.INFINITE)
			{
				gun2.GetComponentInChildren<GunsController>().Ammo *= 10;
			}
			
			if(M1S1)
			{
				gun2.GetComponent<CannonController>().FOVMax -= 5;
			}
			
			initialAmmoGun2 = gun2.GetComponentInChildren<GunsController>().Ammo;
		}
		
		// Setting Cannons
        if (!string.IsNullOrEmpty(selectedCANNON1))
        {
            // Same steps as the guns, with the anchor "CANNON 1" and button index 2.
            cannon1 = Instantiate(Resources.Load(selectedCANNON1.Substring(2), typeof(GameObject))) as GameObject;
            cannon1.transform.parent = GameObject.Find("CANNON 1").transform;

            cannon1.transform.localPosition = Vector3.zero;

            cannon1.GetComponent<CannonController>().ButtonIndex = 2;

            if (Master.GameMode == eGameMode.CAMPAIGN)
            {
                cannon1.GetComponentInChildren<GunsController>().Ammo = PlayerPrefs.GetInt(selectedCANNON1, 0);
            }
            else if (Master.GameMode == eGameMode.INFINITE)
            {
                cannon1.GetComponentInChildren<GunsController>().Ammo *= 10;
            }

            if (M1S1)
            {
                cannon1.GetComponent<CannonController>().FOVMax -= 5;
            }

            initialAmmoCannon1 = cannon1.GetComponentInChildren<GunsController>().Ammo;
        }
		
		// Setting Cannons
        if (!string.IsNullOrEmpty(selectedCANNON2))
        {
            cannon2 = Instantiate(Resources.Load(selectedCANNON2.Substring(2), typeof(GameObject))) as GameObject;
			
            cannon2.transform.parent = GameObject.Find("CANNON 2").transform;
            cannon2.transform.localPosition = Vector3.zero;

            cannon2.GetComponent<CannonController>().ButtonIndex = 3;

            if (Master.GameMode == eGameMode.CAMPAIGN)
            {
                cannon2.GetComponentInChildren<GunsController>().Ammo = PlayerPrefs.GetInt(selectedCANNON2, 0);
            }
            else if (Master.GameMode == eGameMode.INFINITE)
            {
                cannon2.GetComponentInChildren<GunsController>().Ammo *= 10;
            }

            if (M1S1)
            {
                cannon2.GetComponent<CannonController>().FOVMax -= 5;
            }

            initialAmmoCannon2 = cannon2.GetComponentInChildren<GunsController>().Ammo;
        }

		// The base value is assigned first so that the bonuses below add to the level's value, not
		// to the prefab's.
		Warship.GetComponent<WarshipController>().Resistance = Resistance;
		
		// In campaign the bonus scales with the saved level: M1A1 at 75 adds 300, and M1A2 at 75
		// adds 375. Other modes add the full 400 or 500 for any positive level.
		if(selectedM1A1 > 0)
		{
			if(Master.GameMode == eGameMode.CAMPAIGN)
			{
				Warship.GetComponent<WarshipController>().Resistance += (4 * selectedM1A1);
			}
			else
			{
				Warship.GetComponent<WarshipController>().Resistance += 400;
			}
		}
		
		if(selectedM1A2 > 0)
		{
			if(Master.GameMode == eGameMode.CAMPAIGN)
			{
				Warship.GetComponent<WarshipController>().Resistance += (5 * selectedM1A2);
			}
			else
			{
				Warship.GetComponent<WarshipController>().Resistance += 500;
			}
		}

		//	Set Current level in Master
		Master.ActiveLevel = this;
		
		// Play initial camera movement
		Camera.main.transform.GetComponent<CameraSplineController>().PlayIntro(new OnEndCallback(InitMission));
		
		// Show message at level initial.
		GameObject.Find("GUIMessageIntro").transform.GetComponent<GUIMessage>().DisplayMessage(IntroMessage, 6, 1);
	}
	
	
	//----------------------------------------------------------------------------------------------
	/// Inicializa el Level
	/// <summary>
	//----------------------------------------------------------------------------------------------
	public void InitMission()
	{
		// Runs as the intro callback. The state becomes PLAYING only after group 0 exists, and Win
		// acts in no other state.
		Master.MainController.SetActiveCannon(gun1.transform);
		SetStepGroup(0);
		Master.GameState = eGameState.PLAYING;
		GameObject.Find("GUIMain").transform.GetComponent<GUIHelp>().enabled = true;
	}
	
	//----------------------------------------------------------------------------------------------
	/// Establecer el siguiente LevelStepGroup
	/// <summary>
	//----------------------------------------------------------------------------------------------
	public void SetStepGroup(int StepIndex)
	{
		// Every group change unloads unused assets and forces a collection before the next group
		// is built.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		if(Master.GameMode == eGameMode.INFINITE)
		{
			// INFINITE has no authored groups, so each index gets a freshly built group.
			currentStepGroupIndex = StepIndex;
			ActiveStepGroup = new LevelStepGroup();
			ActiveStepGroup.Message = string.Format("Incoming step {0}", StepIndex + 1);

			// Crear LevelSteps.
			int stepSize = Mathf.Min(5, StepIndex+1);
			// Group size grows by one per index and stops at 5. Index 0 gives 1 enemy, index 3
			// gives 4, and index 9 gives 5.
			ActiveStepGroup.LevelSteps = new LevelStep[stepSize];
			
			for(int i = 0; i < stepSize; i++)
			{
				// With StepIndex 4 and at least three EnemySteps, the bound is 3, so entries 0 to
				// 2 can be picked. Step i gets an integer delay from 0 to 2i-1, so step 0 always
				// starts at 0.
				ActiveStepGroup.LevelSteps[i] = new LevelStep();
				// Random.Range with int arguments excludes the upper bound, so only EnemySteps
				// indices below StepIndex-1, and below EnemySteps.Length, are picked; for StepIndex
				// 0 or 1 the bound is held at 0, and with equal bounds Unity returns the lower bound.
				EnemyStep enemyStep = EnemySteps[Random.Range(0, Mathf.Clamp(StepIndex-1, 0, EnemySteps.Length))];
				
				// Set enemy.
				ActiveStepGroup.LevelSteps[i].Enemy = enemyStep.Enemy;
				
				// Set trajectory.
				ActiveStepGroup.LevelSteps[i].TrajectoriesGroup = enemyStep.TrajectoriesGroup;

				// Set Score.
				ActiveStepGroup.LevelSteps[i].Score = enemyStep.Score;
				
				// Set speed.
				ActiveStepGroup.LevelSteps[i].Speed = enemyStep.Speed;
				
				// Set delay.
				ActiveStepGroup.LevelSteps[i].Delay = Random.Range(0, 2 * i);
			}

			// Delays count from this moment. EnemyLeft is the number of steps still to spawn,
			// which FixedUpdate decrements.
			elapsedFromLevelStepGroup = 0;
			ActiveStepGroup.EnemyLeft = ActiveStepGroup.LevelSteps.Length;
			
			if(ActiveStepGroup.Message.Length > 0)
			{
				GameObject.Find("GUIMessage").transform.GetComponent<GUIMessage>().DisplayMessage(ActiveStepGroup.Message, 6, ActiveStepGroup.MessageDelay);
			}
		}
		else
		{
			currentStepGroupIndex = StepIndex;
			// StepIndex must lie within LevelStepGroups. NextStep keeps it there by stopping at
			// the last group.
			ActiveStepGroup = LevelStepGroups[StepIndex];
			// A random yaw from 0 to 360 degrees and one random trajectory from the group's
			// SplineManager are shared by every step that sets UseStepGroupAngle, so those enemies
			// fly the same rotated path.
			ActiveStepGroup.StepGroupAngle = Quaternion.Euler(0, Random.Range(0f, 360f), 0);
			
			if(ActiveStepGroup.TrajectoriesGroup != null)
			{
				ActiveStepGroup.TrajectoryIndex = Random.Range(0, ActiveStepGroup.TrajectoriesGroup.GetComponent<SplineManager>().Trajectories.Count);
			}
			
			elapsedFromLevelStepGroup = 0;
			ActiveStepGroup.EnemyLeft = ActiveStepGroup.LevelSteps.Length;
			
			// Message must not be null. An empty message shows nothing.
			if(ActiveStepGroup.Message.Length > 0)
			{
				GameObject.Find("GUIMessage").transform.GetComponent<GUIMessage>().DisplayMessage(ActiveStepGroup.Message, 6, ActiveStepGroup.MessageDelay);
			}
		}
	}

	public void ConfirmWin()
	{
		// Campaign progress: it moves the level on, adds the score to both campaign score and
		// credits, and saves the remaining ammo and hull state.
		if(Master.GameMode == eGameMode.CAMPAIGN)
		{
			WarshipController warship = Warship.GetComponent<WarshipController>();
			
			if(NextLevel < 7)
			{
				Master.LevelReached = Mathf.Max(Master.LevelReached, NextLevel);
			}
			
			Master.LevelCampaign = NextLevel;
			Master.CampaignScore += LevelScore;
			Master.Credits += LevelScore;
			GunsController guns;

			// Remaining ammo is read from the anchor's child GunsController and saved under the
			// same key Start reads, so it carries into the next campaign mission.
			if(!string.IsNullOrEmpty(selectedGUN1))
			{
				guns = GameObject.Find("GUN 1").transform.GetComponentInChildren<GunsController>();
				PlayerPrefs.SetInt(selectedGUN1, guns.Ammo);
			}
			
			if(!string.IsNullOrEmpty(selectedGUN2))
			{
				guns = GameObject.Find("GUN 2").transform.GetComponentInChildren<GunsController>();
				PlayerPrefs.SetInt(selectedGUN2, guns.Ammo);
			}

			if(!string.IsNullOrEmpty(selectedCANNON1))
			{
				guns = GameObject.Find("CANNON 1").transform.GetComponentInChildren<GunsController>();
				PlayerPrefs.SetInt(selectedCANNON1, guns.Ammo);
			}
			
			if(!string.IsNullOrEmpty(selectedCANNON2))
			{
				guns = GameObject.Find("CANNON 2").transform.GetComponentInChildren<GunsController>();
				PlayerPrefs.SetInt(selectedCANNON2, guns.Ammo);
			}
			
			// Rewritten only while positive, as the hull percent left: DamageFactor 0.25 gives
			// floor(0.75 * 100) = 75. That level adds 300 at the next Start, and a level of 0 is
			// never raised again here.
			if(PlayerPrefs.GetInt("M1A1", 0) > 0)
			{
				PlayerPrefs.SetInt("M1A1", Mathf.FloorToInt((1 - warship.DamageFactor) * 100));
			}
			
			if(PlayerPrefs.GetInt("M1A2", 0) > 0)
			{
				PlayerPrefs.SetInt("M1A2", Mathf.FloorToInt((1 - warship.DamageFactor) * 100));
			}
		}
		else
		{
			// Single mission scores add up. Other modes keep only the best score and grant credits
			// only on a new best: a best of 1000 and a score of 1200 give 1200 credits, while 900
			// changes nothing.
			if(Master.GameMode == eGameMode.SINGLEMISSION)
			{
				Master.SingleMissionScore += LevelScore;
			}
			else
			{
				if(LevelScore > Master.SurvivorScore)
				{
					Master.SurvivorScore = LevelScore;
					Master.Credits += LevelScore;
				}
			}
		}
	}

	//----------------------------------------------------------------------------------------------
	/// Establecer el siguiente LevelStepGroup
	/// <summary>
	//----------------------------------------------------------------------------------------------
	public void NextStep()
	{
		// INFINITE has no last group and keeps growing. Otherwise the last group ends the level
		// only in SURVIVOR mode, and OBJECTIVE waits for UpdateLevelState.
		if(Master.GameMode == eGameMode.INFINITE)
		{
			SetStepGroup(currentStepGroupIndex + 1);
		}
		else
		{
			if(currentStepGroupIndex < LevelStepGroups.Length - 1)
			{
				SetStepGroup(currentStepGroupIndex + 1);
			}
			else
			{
				if(ObjectiveMode == eObjectiveMode.SURVIVOR)
				{
					Win();
				}
			}
		}
	}
	
	//----------------------------------------------------------------------------------------------
	/// Win.
	/// <summary>
	//----------------------------------------------------------------------------------------------
	public void Win()
	{
		// Guards against a second call, because UpdateLevelState and NextStep can both reach Win
		// during the same mission, and against a win after the ship is lost.
		if(Master.GameState == eGameState.PLAYING)
		{
			// The state changes first, so any further call stops at the guard above.
			Master.GameState = eGameState.WIN;
	
			Master.MainController.FireEnd();
			
			// Fire input and its GUI stop before the win camera and end menu start.
			Master.MainController.GetComponent<GUIFire>().enabled = false;
			
			Camera.main.transform.GetComponent<CameraSplineController>().PlayWin();
	
			GameObject.Find("GUIMain").transform.GetComponent<MenuEnd>().Show();
			
			GameObject.Find("Music").GetComponent<AudioSequenceManager>().Play("WIN");
		}
	}
	
	//----------------------------------------------------------------------------------------------
	/// Game Over.
	/// <summary>
	//----------------------------------------------------------------------------------------------
	public void GameOver()
	{
		// Unlike Win, this has no state guard. Once GAMEOVER is set, a later Win does nothing.
		Master.GameState = eGameState.GAMEOVER;
		Master.MainController.FireEnd();
		
		Master.MainController.GetComponent<GUIFire>().enabled = false;
		// Game over also turns off the ammo GUI, which Win leaves on.
		GameObject.Find("GUIMain").transform.GetComponent<GUIAmmo>().enabled = false;
		
		Camera.main.transform.GetComponent<CameraSplineController>().PlayGameOver();

		GameObject.Find("GUIMain").transform.GetComponent<MenuEnd>().Show();
	}
	
	//----------------------------------------------------------------------------------------------
	/// Update
	/// <summary>
	//----------------------------------------------------------------------------------------------
	private void FixedUpdate()
	{
		// Runs only while the active group still has steps to spawn.
		if(ActiveStepGroup != null && ActiveStepGroup.EnemyLeft > 0)
		{
			// Inside FixedUpdate, Unity's Time.deltaTime returns the fixed timestep.
			elapsedFromLevelStepGroup += Time.deltaTime;
			
			foreach(LevelStep stepIterator in ActiveStepGroup.LevelSteps)
			{
				// Each step spawns once, moving from NEW to CREATED. The strict comparison means a
				// delay of 0 fires on the first tick.
				if(stepIterator.LevelStepState == eLevelStepState.NEW && elapsedFromLevelStepGroup > stepIterator.Delay)
				{
					Transform enemy = null;
					
					// An enemy that is already active in the scene is used as it is, and none of
					// the spline or target setup below is applied. Otherwise the prefab is cloned
					// and configured.
					if(stepIterator.Enemy.gameObject.active)
					{
						enemy = stepIterator.Enemy;
					}
					else
					{
						enemy = Instantiate(stepIterator.Enemy) as Transform;
						enemy.GetComponent<SplineController>().TrajectoriesGroup = stepIterator.TrajectoriesGroup;
						enemy.GetComponent<SplineController>().ReferenceObject = Warship;
						enemy.GetComponent<SplineController>().SpeedFactor = stepIterator.Speed;
						enemy.GetComponent<SplineController>().Loops = stepIterator.Loops;
						enemy.GetComponent<SplineController>().SplineOffset = stepIterator.SplineOffset;
						
						if(stepIterator.UseStepGroupAngle)
						{
							// Angle and trajectory come from the active group, so all such enemies
							// match.
							enemy.GetComponent<SplineController>().Angle = Master.ActiveLevel.ActiveStepGroup.StepGroupAngle;
							enemy.GetComponent<SplineController>().TrajectoryIndex = Master.ActiveLevel.ActiveStepGroup.TrajectoryIndex;
						}
						
						enemy.GetComponent<EnemyControllerBase>().Target = Warship;
					}
	
					if(stepIterator.DestroyRequired)
					{
						enemy.GetComponent<MenuGUITarget>().TargetTexture = TargetTextureRed;
					}
					else
					{
						enemy.GetComponent<MenuGUITarget>().TargetTexture = TargetTextureGreen;
					}

					stepIterator.LevelStepState = eLevelStepState.CREATED;
					stepIterator.EnemyGameObject = enemy.gameObject;
					// Hands the step's EnemyEnded handler to the enemy, linking the end of this
					// enemy back to its step.
					enemy.GetComponent<EnemyControllerBase>().EnemyEnded = new OnEnemyEnded(stepIterator.EnemyEnded);

					ActiveStepGroup.EnemyLeft--;
					// Once the last step has spawned and the group does not wait, the next group
					// starts at once. Otherwise UpdateLevelState advances when every step is
					// ENDED.
					if(ActiveStepGroup.EnemyLeft == 0 && !ActiveStepGroup.WaitAllDestroyed)
					{
						NextStep();
					}
				}
			}
		}
	}
}
