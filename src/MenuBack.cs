/*
 * Draws a bottom strip over the lowest 15% of the content area with one HOME button, indented by
 * two margins, that switches to the MenuPrincipale menu.
 */
using UnityEngine;

public class MenuBack : MenuBase
{
	protected override void DrawContent(float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0.0f, ContentHeight * 0.85f, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		// Flexible space above and below centres the button row vertically within the strip.
		GUILayout.FlexibleSpace();
		GUILayout.Space(Master.ActiveGuiSet.Margin);
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		if (GUILayout.Button("HOME", "GreenButton"))
		{
			ActivateMenu("MenuPrincipale");
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
