using UnityEngine;

/// <summary>
/// The mission's objective, at the top of the screen while playing.
/// </summary>
public class GUIHelp : MonoBehaviour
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
		GUILayout.Space(Master.ActiveGuiSet.Margin * 4);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("DESTROY THE INCOMING ENEMIES", "Help");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
