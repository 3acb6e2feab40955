/*
 * Draws a bottom strip over the lowest 15% of the content area with HOME at the left, which
 * returns to MenuPrincipale, and MORE GAMES, which opens a web page through Application.OpenURL.
 */
using UnityEngine;

public class MenuBackCredits : MenuBase
{
	protected override void DrawContent(float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0.0f, ContentHeight * 0.85f, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.Space(Master.ActiveGuiSet.Margin);
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		if (GUILayout.Button("HOME", "GreenButton"))
		{
			ActivateMenu("MenuPrincipale");
		}
		// This flexible space pushes MORE GAMES to the right edge, with no right margin after it.
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("MORE GAMES", "GreenButton"))
		{
			Application.OpenURL("http://www.gamestudio.example/hms_moregames.html");
		}
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
