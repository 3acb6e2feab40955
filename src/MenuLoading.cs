/*
 * Draws a LOADING... label, with flexible spaces above, below and on both sides holding it in the
 * middle of the view.
 */
using UnityEngine;

public class MenuLoading : ViewBase 
{
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();	
				GUILayout.FlexibleSpace();
				GUILayout.Label("LOADING...","Clear");
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
}
