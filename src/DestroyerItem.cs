using System;
using UnityEngine;

/// <summary>
/// One arsenal item: a weapon or a piece of equipment, with its slot group, ammo and price.
/// </summary>
[Serializable]
public class DestroyerItem
{
	public string ID;
	public string GroupID;
	public string Title;
	public string Subtitle;
	public Texture Image;
	public int Ammo;
	public int Cost;
}
