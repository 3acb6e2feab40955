/*
 * Shows one arsenal item in the left two fifths of the screen, between 15% and 85% of its height:
 * its picture centred, then its title, subtitle, ammo and cost, inset by twice the GUI set's
 * margin. DrawContent reads the item on every GUI pass, so ShowWeapon sets it before Show starts
 * the transition.
 */
using UnityEngine;

/// <summary>
/// The details of one arsenal item, shown in place of the list.
/// </summary>
public class MenuWeapon : ViewBase
{
	private DestroyerItem item;

	public void ShowWeapon(DestroyerItem item)
	{
		this.item = item;
		Show();
	}

	protected override void DrawContent(float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0, ContentHeight * 0.15f, ContentWidth * 0.4f, ContentHeight * 0.7f));
		GUILayout.BeginVertical();
		GUILayout.Space(Margin * 2);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box(item.Image);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.Space(Margin * 2);
		GUILayout.BeginVertical();
		GUILayout.Label(item.Title);
		GUILayout.Label(item.Subtitle);
		GUILayout.Label(string.Format("AMMO: {0}", item.Ammo));
		GUILayout.Label(string.Format("COST: {0}", item.Cost));
		GUILayout.EndVertical();
		GUILayout.Space(Margin * 2);
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
