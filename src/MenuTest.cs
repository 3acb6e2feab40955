/*
 * Draws a test panel of buttons that change player progress held in Master: one column clears
 * saved preferences or adds credits, a second column sets the campaign level and LevelReached, and
 * a bottom bar returns to the main menu.
 */
using UnityEngine;

public class MenuTest : MenuBase
{
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0, ContentHeight * 0.15f, ContentWidth, ContentHeight * 0.7f));
		GUILayout.BeginVertical(GUILayout.Height(ContentHeight * 0.7f));
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal(GUILayout.Width(ContentWidth));
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("Reset", "GreenButton")) {
			// Wipes every PlayerPrefs key, then reloads Master from the now-empty store so its
			// in-memory values match; reloading first would keep the old values.
			PlayerPrefs.DeleteAll();
			Master.LoadPrefs();
		}
		if(GUILayout.Button("Credits", "GreenButton")) {
			// Adds 10000 per click; this code sets no upper limit.
			Master.Credits += 10000;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		if(GUILayout.Button("Level 1", "GreenButton")) {
			// Each level button sets both LevelCampaign and LevelReached; the mission menus
			// compare LevelReached with each entry's Level to decide whether SELECT is enabled.
			Master.LevelCampaign = 1;
			Master.LevelReached = 1;
		}
		if(GUILayout.Button("Level 2", "GreenButton")) {
			Master.LevelCampaign = 2;
			Master.LevelReached = 2;
		}
		if(GUILayout.Button("Level 3", "GreenButton")) {
			Master.LevelCampaign = 3;
			Master.LevelReached = 3;
		}
		if(GUILayout.Button("Level 4", "GreenButton")) {
			Master.LevelCampaign = 4;
			Master.LevelReached = 4;
		}
		if(GUILayout.Button("Level 5", "GreenButton")) {
			Master.LevelCampaign = 5;
			Master.LevelReached = 5;
		}
		if(GUILayout.Button("Level 6", "GreenButton")) {
			Master.LevelCampaign = 6;
			Master.LevelReached = 6;
		}
		if(GUILayout.Button("Level 7", "GreenButton")) {
			Master.LevelCampaign = 7;
			Master.LevelReached = 6;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
						
		// Bottom 15% band holding only the HOME button, placed after a double margin.
		GUILayout.BeginArea(new Rect(0, ContentHeight * 0.85f, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();	
		
		GUILayout.FlexibleSpace();
		GUILayout.Space(Master.ActiveGuiSet.Margin);
		
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		if(GUILayout.Button("HOME", "GreenButton")) {
			this.ActivateMenu("MenuPrincipale");
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
