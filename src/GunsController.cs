/*
 * A weapon carrying an Ammo count, which GUIAmmo draws.
 */
using UnityEngine;

public class GunsController : WeaponBase
{
	public int Ammo;
}
