/*
 * Shows the survivor menu with the same layout as the single-mission menu: survivor score and
 * title at the top, a scrollable level list on the left, the selected level's briefing on the
 * right, and HOME and SELECT at the bottom. Start sorts the levels by Level and preselects the
 * first. List buttons set selectedLevel, which the briefing text and the SELECT gate then read.
 * Update moves the two scroll positions from first-touch drags.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MenuSurvivor : MenuBase
{
	/// <summary>
	/// Held in fields because immediate-mode GUI keeps no state between passes; Update also changes
	/// them from touch input.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;
	private Vector2 briefingScrollPosition = Vector2.zero;

	public Texture LockedTexture;

	public MenuLevel[] MenuLevels;

	private MenuLevel selectedLevel;
	private List<MenuLevel> levels;

	protected override void Start()
	{
		base.Start();

		// Stable sort by ascending Level. MenuLevels must hold at least one entry, or levels[0]
		// throws on the next line.
		this.levels = new List<MenuLevel>(MenuLevels).OrderBy(a => a.Level).ToList();

		this.selectedLevel = this.levels[0];
	}

	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		// This score area and the title area after it cover the same top 15% rect; the score is
		// pushed left by a double margin and the title is centred.
		GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.Label(string.Format("SCORE: {0}", Master.SurvivorScore), "BoxScore");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
					
		GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("SURVIVOR", "Clear");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(0, ContentHeight * 0.15f, ContentWidth  * 0.4f, ContentHeight * 0.7f));
		GUILayout.BeginHorizontal();		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical(GUILayout.Height((ContentHeight * 0.7f) - (Margin * 6)), GUILayout.Width((ContentWidth  * 0.4f) - (Margin * 6)));
		GUILayout.Space(Margin * 3);
		this.scrollPosition = GUILayout.BeginScrollView(this.scrollPosition, false, true, GUILayout.Width(ContentWidth  * 0.37f));			
		foreach(MenuLevel level in this.levels) {
			DrawMissionButton(level, ContentWidth  * 0.4f, ContentHeight * 0.7f);
		}			
		GUILayout.EndScrollView();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		
		GUILayout.BeginArea(new Rect(ContentWidth * 0.4f, ContentHeight * 0.15f, ContentWidth * 0.6f, ContentHeight * 0.7f));
		GUILayout.BeginVertical();	
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();	
		GUILayout.FlexibleSpace();
		this.briefingScrollPosition = GUILayout.BeginScrollView(this.briefingScrollPosition, false, true, GUILayout.Width(ContentWidth * 0.6f - Margin * 8), GUILayout.Height(ContentHeight * 0.7f - Margin * 8));
		// Title, a blank line, then the description with each "#rn" marker replaced by a line
		// break.
		GUILayout.Label(selectedLevel.Title + "\r\n\r\n" + selectedLevel.Description.Replace("#rn", "\r\n"), "NotePad");			
		GUILayout.EndScrollView();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();	
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
						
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
		// SELECT is greyed out and returns false while the selected level is above
		// Master.LevelReached; e.g. LevelReached 2 blocks Level 3.
		if(selectedLevel.Level > Master.LevelReached) {
			GUI.enabled = false;
		}
		if(GUILayout.Button("SELECT", "GreenButton")) {
			Master.ActiveMenuView = "MenuPrincipale";
			Master.SelectedLevelName = this.selectedLevel.ID;
			Application.LoadLevel("Configurator");
		}
		// Reset every pass so later controls are not left disabled.
		GUI.enabled = true;
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	private void DrawMissionButton(MenuLevel level, float ContentWidth, float ContentHeight) {
		// Every entry uses the plain MissionButton style with no lock icon, so a locked level
		// shows only through the disabled SELECT button.
		GUIContent content = new GUIContent(level.Title);				
		
		// Toggle is true for the current selection and on a click, so clicking moves the selection
		// but never clears it.
		if(GUILayout.Toggle(selectedLevel == level, content, "MissionButton", GUILayout.Width(ContentWidth * 0.8f), GUILayout.Height(ContentHeight * 0.15f))) {
			selectedLevel = level;
		}
	}
	
	protected override void Update()
	{
		base.Update ();
		
		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			
			// First touch only: drags left of 40% of the screen width scroll the list, drags right
			// of it scroll the briefing, and a touch exactly on the boundary scrolls neither.
			if(t.position.x < (Screen.width * 0.4f)) {
				if(t.phase == TouchPhase.Moved) {
					this.scrollPosition.y += t.deltaPosition.y;
				}
			}
			
			if(t.position.x > (Screen.width * 0.4f)) {
				if(t.phase == TouchPhase.Moved) {
					this.briefingScrollPosition.y += t.deltaPosition.y;
				}	
			}
		}
	}
}
