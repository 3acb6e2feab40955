using UnityEngine;

/// <summary>
/// Every item the arsenal offers, as the scene sets them.
/// </summary>
public class MenuWeaponsList : MonoBehaviour
{
	public DestroyerItem[] Items;
}
