using System;
using UnityEngine;

/// <summary>
/// A wave of a mission: its steps, the message shown when it starts and the trajectories its
/// steps may share.
/// </summary>
[Serializable]
public class LevelStepGroup
{
	public LevelStep[] LevelSteps;
	public string Message = string.Empty;
	public float MessageDelay;
	public bool WaitAllDestroyed;
	public Transform TrajectoriesGroup;

	[HideInInspector]
	public int TrajectoryIndex;
	[HideInInspector]
	public Quaternion StepGroupAngle;
	[HideInInspector]
	public int EnemyLeft;
}
