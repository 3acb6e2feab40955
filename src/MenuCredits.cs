/*
 * Lays out the credits inside the middle band of the content area, from 15% to 85% of its height.
 * The labels form a centred column above an image button, and clicking the button opens a web page
 * through Application.OpenURL.
 */
using UnityEngine;

public class MenuCredits : MenuBase
{
	public Texture CyvavanTexture;

	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0, ContentHeight*0.15f, ContentWidth, ContentHeight*0.7f));
			
			GUILayout.BeginVertical();
				
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
						GUILayout.Label("H.M.S. Destroyer","LabelWhite");
						GUILayout.Label("v. 2.0","LabelWhite");
						GUILayout.Label("Copyright 2012 alraRel","LabelWhite");
						GUILayout.Label("Music by Marco Bellini","LabelWhite");
						GUILayout.Label("www.cyvavan.example","LabelWhite");
						GUILayout.Label("Your comments will help us improve the game", "LabelWhite"); 
						GUILayout.FlexibleSpace();
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					// The button is half of Screen.width wide, not half of ContentWidth, and its
					// texture is drawn with the Clear style.
					if(GUILayout.Button(CyvavanTexture, "Clear", GUILayout.Width(Screen.width*0.5f)))
					{
						Application.OpenURL("http://www.cyvavan.example");
					}
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
	}

}
