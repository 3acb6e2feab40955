using UnityEngine;

/// <summary>
/// The fire button, at the bottom right of the screen while playing.
/// </summary>
public class GUIFire : MonoBehaviour
{
	private void OnGUI()
	{
		if (Master.GameState != eGameState.PLAYING)
		{
			return;
		}
		GUI.skin = Master.ActiveGuiSet.Skin;
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box("FIRE", "FireButton");
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
