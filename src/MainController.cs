using UnityEngine;

/// <summary>
/// The player's controls: which weapon is active.
/// </summary>
public class MainController : MonoBehaviour
{
	private Transform activeCannon;

	private void Awake()
	{
		Master.MainController = this;
	}

	public void SetActiveCannon(Transform cannon)
	{
		activeCannon = cannon;
	}

	public void FireEnd()
	{
		activeCannon.GetComponentInChildren<WeaponBase>().FireEnd();
	}
}
