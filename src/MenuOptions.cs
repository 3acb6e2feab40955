/*
 * Edits sensitivity, gyroscope, master volume and music volume, with a title band, a middle band
 * of label and control rows and a bottom band with HOME and CONFIRM. OnShow snapshots three values
 * from Master. Sensitivity is edited on a local copy, while the volume sliders and the gyroscope
 * toggle write to Master directly. HOME puts the volumes back from the snapshot, and CONFIRM
 * stores the volumes in PlayerPrefs and copies sensitivity into Master.
 */
using UnityEngine;

public class MenuOptions : MenuBase 
{
	/// <summary>
	/// These are filled by OnShow, and sensitivity also serves as the slider's working value until
	/// CONFIRM.
	/// </summary>
	private float sensitivity;
	private float musicVolume;
	private float masterVolume;
	
	protected override void OnShow ()
	{
		sensitivity = Master.Sensitivity;
		musicVolume = Master.MusicVolume;
		masterVolume = Master.MasterVolume;
	}
	
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight*0.15f));
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.Label("OPTIONS","Clear");
					GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, ContentHeight*0.15f, ContentWidth, ContentHeight*0.7f));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
				
				GUILayout.BeginVertical();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.Label("SENSITIVITY", "BoxInt",GUILayout.Width(Screen.width*0.25f), GUILayout.Height(Screen.height*0.12f));
						GUILayout.Space(Master.ActiveGuiSet.Margin);
						// HorizontalSlider keeps the value between 0 and 1 and returns the new
						// value on each pass, so the result has to be assigned back to take
						// effect.
						sensitivity = GUILayout.HorizontalSlider(sensitivity, 0f, 1.0f, GUILayout.Width(Screen.width*0.25f));
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					if(Master.HasGyroscope)
					{
						GUILayout.BeginHorizontal();
							GUILayout.FlexibleSpace();
							GUILayout.Label("GYROSCOPE", "BoxInt",GUILayout.Width(Screen.width*0.25f), GUILayout.Height(Screen.height*0.12f));
							GUILayout.Space(Master.ActiveGuiSet.Margin);
							// The toggle writes straight to Master.GyroscopeEnabled, so a change
							// stays in place even if HOME is pressed.
							Master.GyroscopeEnabled = GUILayout.Toggle(Master.GyroscopeEnabled, string.Empty,GUILayout.Width(Screen.width*0.25f));
							GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
					}
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.Label("VOLUME", "BoxInt",GUILayout.Width(Screen.width*0.25f), GUILayout.Height(Screen.height*0.12f));
						GUILayout.Space(Master.ActiveGuiSet.Margin);
						// Volumes change on Master while the slider is dragged, not only on
						// CONFIRM, and HOME is what undoes them.
						Master.MasterVolume = GUILayout.HorizontalSlider(Master.MasterVolume, 0f, 1.0f, GUILayout.Width(Screen.width*0.25f));
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.Label("MUSIC VOLUME", "BoxInt",GUILayout.Width(Screen.width*0.25f), GUILayout.Height(Screen.height*0.12f));
						GUILayout.Space(Master.ActiveGuiSet.Margin);
						Master.MusicVolume = GUILayout.HorizontalSlider(Master.MusicVolume, 0f, 1.0f, GUILayout.Width(Screen.width*0.25f));
						GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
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
				GUILayout.Space(Master.ActiveGuiSet.Margin);
				GUILayout.BeginHorizontal();
					GUILayout.Space(Master.ActiveGuiSet.Margin*2);
					if(GUILayout.Button("HOME", "GreenButton"))
					{
						// Sensitivity needs no restore here because its slider never touched
						// Master.Sensitivity.
						Master.MusicVolume = musicVolume;
						Master.MasterVolume = masterVolume;
						ActivateMenu("MenuPrincipale");
					}
					GUILayout.FlexibleSpace();
					if(GUILayout.Button("CONFIRM", "GreenButton"))
					{
						// The volumes are saved to PlayerPrefs, while sensitivity is only assigned
						// to Master.
						PlayerPrefs.SetFloat("MusicVolume", Master.MusicVolume);
						PlayerPrefs.SetFloat("MasterVolume", Master.MasterVolume);
						Master.Sensitivity = sensitivity;
                    	ActivateMenu("MenuPrincipale");
					}
					GUILayout.Space(Master.ActiveGuiSet.Margin*2);
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
