/*
 * Draws the main menu: a middle band with two centred button columns and a bottom band with QUIT.
 * The left column holds the game modes, and the right holds sound, Options, Credits and Starring.
 * Each mode button sets Master.GameMode before requesting its menu by name, and Start sets
 * GameState to MENU after the base setup.
 */
using UnityEngine;
using System;

public class MenuPrincipale : MenuBase 
{
	protected override void Start ()
    {
		base.Start ();
		Master.GameState = eGameState.MENU;
	}
	
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0, ContentHeight*0.15f, ContentWidth, ContentHeight*0.7f));
			GUILayout.BeginVertical(GUILayout.Height(ContentHeight*0.7f));
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal(GUILayout.Width(ContentWidth));
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
						GUILayout.FlexibleSpace();
						if(GUILayout.Button("Campaign", "GreenButton"))
						{
							// LevelCampaign 7 leads to MenuNewCampaign, which confirms a restart,
							// and any other level opens MenuCampaign. Both branches set CAMPAIGN
							// mode first.
							if(Master.LevelCampaign == 7)
							{
								Master.GameMode = eGameMode.CAMPAIGN;
								ActivateMenu("MenuNewCampaign");
							}
							else
							{
                            	Master.GameMode = eGameMode.CAMPAIGN;
                            	ActivateMenu("MenuCampaign");
							}
                        }
                        if (GUILayout.Button("Single Mission", "GreenButton"))
                        {
                            Master.GameMode = eGameMode.SINGLEMISSION;
                            ActivateMenu("MenuSingleMission");
                        }
                        if (GUILayout.Button("Survivor", "GreenButton"))
                        {
                            Master.GameMode = eGameMode.INFINITE;
                            // Of the three mode buttons, only Survivor assigns SelectedLevelName
                            // in this menu.
                            Master.SelectedLevelName = "Survivor";
                            ActivateMenu("MenuSurvivor");
                        }
						GUILayout.FlexibleSpace();
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
						GUILayout.FlexibleSpace();
						// One sound button is drawn on each pass, labelled with the action that
						// sets Master.SoundOn to the other state.
						if(Master.SoundOn)
						{
							if (GUILayout.Button("Sound Off", "GreenButton"))
							{
								Master.SoundOn = false;
							}
						}
						else if (GUILayout.Button("Sound On", "GreenButton"))
						{
							Master.SoundOn = true;
						}
                        if (GUILayout.Button("Options", "GreenButton"))
                        {
                            ActivateMenu("MenuOptions");
                        }
                        if (GUILayout.Button("Credits", "GreenButton"))
                        {
                            ActivateMenu("MenuCredits");
                        }
                        if (GUILayout.Button("Starring", "GreenButton"))
                        {
                            // Shows the MenuLoading view on this GameObject and records
                            // MenuPrincipale as ActiveMenuView before Application.LoadLevel loads
                            // the scene named Starring. If no MenuLoading is attached,
                            // GetComponent returns null and the Show call throws.
                            transform.GetComponent<MenuLoading>().Show();
                            Master.ActiveMenuView = "MenuPrincipale";
                            Application.LoadLevel("Starring");
                        }
					GUILayout.FlexibleSpace();
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f));
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Space(Margin);
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					if(GUILayout.Button("QUIT", "GreenButton"))
					{
						// Application.Quit is ignored while running in the Unity editor.
						Application.Quit();
					}
					GUILayout.Space(Margin*3);
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
