using System;
using UnityEngine;

/// <summary>
/// One enemy of a wave: what comes, along which trajectories, when, and what it is worth.
/// </summary>
[Serializable]
public class LevelStep
{
	public Transform Enemy;
	public Transform TrajectoriesGroup;
	public int Score;
	public float Speed = 1;
	public float Delay;
	public int Loops = 1;
	public Vector3 SplineOffset;
	public bool UseStepGroupAngle;
	public bool DestroyRequired;

	[HideInInspector]
	public eLevelStepState LevelStepState = eLevelStepState.NEW;
	[HideInInspector]
	public bool Destroyed;
	[HideInInspector]
	public GameObject EnemyGameObject;

	/// <summary>
	/// Called by the enemy when it ends; a destroyed enemy adds its score to the level.
	/// </summary>
	public void EnemyEnded(bool Destroyed)
	{
		LevelStepState = eLevelStepState.ENDED;
		this.Destroyed = Destroyed;
		if (Destroyed)
		{
			Master.ActiveLevel.LevelScore += Score;
		}
		Master.ActiveLevel.UpdateLevelState();
	}
}
