using System;
using UnityEngine;

/// <summary>
/// An enemy the endless mode may send, with its trajectories.
/// </summary>
[Serializable]
public class EnemyStep
{
	public Transform Enemy;
	public Transform TrajectoriesGroup;
	public int Score;
	public float Speed = 1;
}
