/*
 * Shows the single-mission menu: a header band with the single-mission score and title, a
 * scrollable mission list on the left, the selected mission's briefing on the right, and HOME and
 * SELECT buttons at the bottom. Start sorts the inspector-supplied levels by Level and preselects
 * the first, so DrawContent has a selectedLevel to read from its first pass. Mission buttons write
 * selectedLevel, and the briefing and the SELECT gate read it in the same pass. Update turns
 * single-touch drags into the two scroll positions that DrawContent hands to its scroll views. A
 * mission counts as locked while its Level is above Master.LevelReached.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MenuSingleMission : MenuBase
{
	/// <summary>
	/// Kept in fields because immediate-mode GUI keeps no state between passes; Update also writes
	/// these from touch drags.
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

		// Sorted copy in ascending Level order; OrderBy is stable, so entries with equal Level
		// keep their inspector order. MenuLevels must be non-null and non-empty, or this line or
		// the next one throws.
		this.levels = new List<MenuLevel>(MenuLevels).OrderBy(a => a.Level).ToList();

		this.selectedLevel = this.levels[0];
	}

	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		// The score area and the title area below share the same top 15% rect and overlap: the
		// score sits at the left after a double margin, and the title is centred by flexible space
		// on both sides.
		GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.Label(string.Format("SCORE: {0}", Master.SingleMissionScore), "BoxScore");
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
		GUILayout.Label("SINGLE MISSION", "Clear");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// Left 40% of the middle 70% band holds the mission list; the briefing takes the remaining
		// 60% to its right.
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
		// Title, a blank line, then the description with each "#rn" marker in the data turned into
		// a line break.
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
		// Disabling the GUI makes the SELECT button return false, so a locked mission can be
		// browsed but not started; with LevelReached 3, a selected Level 4 disables it and a
		// selected Level 3 does not.
		if(selectedLevel.Level > Master.LevelReached) {
			GUI.enabled = false;
		}
		if(GUILayout.Button("SELECT", "GreenButton")) {
			Master.ActiveMenuView = "MenuPrincipale";
			Master.SelectedLevelName = this.selectedLevel.ID;
			Application.LoadLevel("Configurator");
		}
		// Restored on every pass so the disabled state does not carry over to later controls.
		GUI.enabled = true;
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	
	private void DrawMissionButton(MenuLevel level, float ContentWidth, float ContentHeight) {
		string style = string.Empty;
		GUIContent content;
		// Locked missions get their own style plus LockedTexture as the button icon.
		if(level.Level > Master.LevelReached) {
			style = "LockedMissionButton";
			content = new GUIContent(level.Title, this.LockedTexture);				
		}else {
			style = "MissionButton";
			content = new GUIContent(level.Title);				
		}
		// Toggle returns true while this entry is the selected one and when it is clicked, so
		// clicking another mission moves the selection, and clicking the current one leaves it
		// selected.
		if(GUILayout.Toggle(selectedLevel == level, content, style, GUILayout.Width(ContentWidth * 0.8f), GUILayout.Height(ContentHeight * 0.15f))) {
			selectedLevel = level;
		}
	}
	
	protected override void Update()
	{
		base.Update ();
		
		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);
			
			// Only the first touch is read; a drag left of 40% of the screen width scrolls the
			// mission list, one right of it scrolls the briefing, and a touch exactly on the
			// boundary scrolls neither. Touch y grows upward, so dragging up increases the scroll
			// offset.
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
