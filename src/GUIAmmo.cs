/*
 * Draws a column of ammo labels at the bottom left of the screen, but only while the game state is
 * PLAYING. There is one label per weapon slot of the active level that holds a weapon.
 */
using UnityEngine;

/// <summary>
/// The ammo left of each fitted weapon, out of what it started with, while playing.
/// </summary>
public class GUIAmmo : MonoBehaviour
{
	private void OnGUI()
	{
		if (Master.GameState != eGameState.PLAYING)
		{
			return;
		}
		Level level = Master.ActiveLevel;
		GUI.skin = Master.ActiveGuiSet.Skin;
		// The area covers the whole screen. The flexible spaces push the column to the bottom, and
		// its left and bottom margins are twice the GUI set's margin.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.BeginVertical();
		DrawAmmo("GUN 1", level.gun1, level.initialAmmoGun1);
		DrawAmmo("GUN 2", level.gun2, level.initialAmmoGun2);
		DrawAmmo("CANNON 1", level.cannon1, level.initialAmmoCannon1);
		DrawAmmo("CANNON 2", level.cannon2, level.initialAmmoCannon2);
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	private void DrawAmmo(string title, GameObject weapon, int initialAmmo)
	{
		if (weapon != null)
		{
			// Ammo is read from the first GunsController under the weapon. For example, Ammo 80
			// with a starting value of 100 shows "GUN 1: 80/100", and an empty slot draws nothing.
			GUILayout.Label(string.Format("{0}: {1}/{2}", title, weapon.GetComponentInChildren<GunsController>().Ammo, initialAmmo));
		}
	}
}
