/*
 * Asks the player to confirm restarting the campaign, using three bands of the content area: a
 * title in the top 15%, the warning in the middle 70% and BACK and CONFIRM in the bottom 15%.
 * CONFIRM resets the campaign fields on Master, rewrites a fixed set of PlayerPrefs keys and
 * requests MenuCampaign. BACK changes nothing.
 */
using UnityEngine;

public class MenuNewCampaign : MenuBase 
{
	
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight*0.15f));
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("NEW CAMPAIGN","Clear");
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, ContentHeight*0.15f, ContentWidth, ContentHeight*0.7f));
			GUILayout.BeginVertical();
				// The warning is inset by twice the margin on top and on both sides, and the
				// flexible space after it pushes it to the top of the band.
				GUILayout.Space(Master.ActiveGuiSet.Margin*2);
				GUILayout.BeginHorizontal();
					GUILayout.Space(Master.ActiveGuiSet.Margin*2);
					GUILayout.Label("THIS ACTION WILL RESET YOUR ACTUAL CAMPAIGN SCORE AND YOUR CREDITS. ARE YOU SURE TO PROCEED?","Clear");
					GUILayout.Space(Master.ActiveGuiSet.Margin*2);
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f));
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.Space(Master.ActiveGuiSet.Margin);
				GUILayout.BeginHorizontal();
					GUILayout.Space(Master.ActiveGuiSet.Margin*2);
                    if (GUILayout.Button("BACK", "GreenButton"))
                    {
					 // 7 is the same LevelCampaign value for which MenuPrincipale routes its
					 // Campaign button here, so BACK then returns to MenuPrincipale instead of
					 // MenuCampaign.
					 if(Master.LevelCampaign == 7)
						ActivateMenu("MenuPrincipale");
					 else
                     	ActivateMenu("MenuCampaign");
                    }
					GUILayout.FlexibleSpace();
                    if (GUILayout.Button("CONFIRM", "GreenButton"))
                    {
						// Level goes back to 1, score to 0 and credits to 100 on Master, apart
						// from the PlayerPrefs writes that follow.
						Master.LevelCampaign=1;
						Master.CampaignScore=0;
						Master.Credits = 100;
						
						// GUN 1 gets the string G1B1, and the other three slots are set to an
						// empty string.
						PlayerPrefs.SetString("GUN 1", "G1B1");
						PlayerPrefs.SetString("GUN 2", string.Empty);
						PlayerPrefs.SetString("CANNON 1", string.Empty);
						PlayerPrefs.SetString("CANNON 2", string.Empty);
						// Every key below is set to 0, and each name appears once with the FC
						// prefix and once without it, for example FCG1B1 and G1B1.
						PlayerPrefs.SetInt("FCG1B1",0);
						PlayerPrefs.SetInt("FCG1B2",0);
						PlayerPrefs.SetInt("FCG1B3",0);
						PlayerPrefs.SetInt("FCG1B4",0);
						PlayerPrefs.SetInt("FCG2B1",0);
						PlayerPrefs.SetInt("FCG2B2",0);
						PlayerPrefs.SetInt("FCG2B3",0);
						PlayerPrefs.SetInt("FCG2B4",0);
						PlayerPrefs.SetInt("FCC1C1",0);
						PlayerPrefs.SetInt("FCC1C2",0);
						PlayerPrefs.SetInt("FCC1C3",0);
						PlayerPrefs.SetInt("FCC2C1",0);
						PlayerPrefs.SetInt("FCC2C2",0);
						PlayerPrefs.SetInt("FCC2C3",0);
						PlayerPrefs.SetInt("FCM1A1",0);
						PlayerPrefs.SetInt("FCM1A2",0);
						PlayerPrefs.SetInt("G1B1",0);
						PlayerPrefs.SetInt("G1B2",0);
						PlayerPrefs.SetInt("G1B3",0);
						PlayerPrefs.SetInt("G1B4",0);
						PlayerPrefs.SetInt("G2B1",0);
						PlayerPrefs.SetInt("G2B2",0);
						PlayerPrefs.SetInt("G2B3",0);
						PlayerPrefs.SetInt("G2B4",0);
						PlayerPrefs.SetInt("C1C1",0);
						PlayerPrefs.SetInt("C1C2",0);
						PlayerPrefs.SetInt("C1C3",0);
						PlayerPrefs.SetInt("C2C1",0);
						PlayerPrefs.SetInt("C2C2",0);
						PlayerPrefs.SetInt("C2C3",0);
						PlayerPrefs.SetInt("M1A1",0);
						PlayerPrefs.SetInt("M1A2",0);
                        ActivateMenu("MenuCampaign");
                    }
					GUILayout.Space(Master.ActiveGuiSet.Margin*2);
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
