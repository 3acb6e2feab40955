// Stands in for the engine's standard-asset water script (Unity "WaterSimple"): a plain replacement that renders nothing.
using UnityEngine;

public class WaterSimple : MonoBehaviour
{
	/// <summary>
	/// The speed at which the ocean flows along z.
	/// </summary>
	public float ZSpeed;
}
