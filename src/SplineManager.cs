using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A group of trajectories; each is a Transform whose children, in order, are its points.
/// </summary>
public class SplineManager : MonoBehaviour
{
	public List<Transform> Trajectories = new List<Transform>();
}
