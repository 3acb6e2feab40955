/*
 * Draws the campaign screen. A header shows the current and best score. The left 40% is a
 * scrollable list of mission toggles sorted by Level, and the right 60% shows the briefing of the
 * selected mission. A footer holds HOME, NEW CAMPAIGN and SELECT. Master.LevelCampaign decides
 * which missions count as done, current or locked, and which one is selected at first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MenuCampaign : MenuBase
{
	public Texture CheckedTexture;

	public Texture LockedTexture;

	public MenuLevel[] MenuLevels;

	/// <summary>
	/// The mission whose briefing is shown and which SELECT starts.
	/// </summary>
	private MenuLevel selectedLevel;

	private List<MenuLevel> levels;

	private Vector2 scrollPosition = Vector2.zero;

	private Vector2 briefingScrollPosition = Vector2.zero;

	protected override void Start()
	{
		base.Start();
		levels = new List<MenuLevel>(MenuLevels).OrderBy(a => a.Level).ToList();
		// First throws when no mission has Level equal to Master.LevelCampaign, so MenuLevels must
		// include the current level.
		selectedLevel = levels.First(a => a.Level == Master.LevelCampaign);
	}

	protected override void DrawContent(float ContentWidth, float ContentHeight)
	{
		// The screen is split into a top 15% header, a 70% middle and a 15% footer, so a height of
		// 600 gives 90, 420 and 90 pixels.
		GUILayout.BeginArea(new Rect(0.0f, 0.0f, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.Label(string.Format("SCORE: {0}", Master.CampaignScore), "BoxScore");
		GUILayout.FlexibleSpace();
		GUILayout.Label("CAMPAIGN", "Clear");
		GUILayout.FlexibleSpace();
		GUILayout.Label(string.Format("BEST: {0}", Master.BestCampaignScore), "BoxScore");
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		GUILayout.BeginArea(new Rect(0.0f, ContentHeight * 0.15f, ContentWidth * 0.4f, ContentHeight * 0.7f));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		// Margin here is the inherited member, not Master.ActiveGuiSet.Margin. With a width of
		// 1000 and a Margin of 5, the column is 400 - 30 = 370 pixels wide.
		GUILayout.BeginVertical(GUILayout.Height(ContentHeight * 0.7f - Margin * 6), GUILayout.Width(ContentWidth * 0.4f - Margin * 6));
		GUILayout.Space(Margin * 3);
		scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(ContentWidth * 0.37f));
		foreach (MenuLevel level in levels)
		{
			// Each button gets the column size, so it is 80% of the column wide and 15% of its
			// height tall.
			DrawMissionButton(level, ContentWidth * 0.4f, ContentHeight * 0.7f);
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
		briefingScrollPosition = GUILayout.BeginScrollView(briefingScrollPosition, false, true, GUILayout.Width(ContentWidth * 0.6f - Margin * 8), GUILayout.Height(ContentHeight * 0.7f - Margin * 8));
		// Each #rn marker in the description becomes a line break, and a blank line separates the
		// title from the text.
		GUILayout.Label(selectedLevel.Title + "\r\n\r\n" + selectedLevel.Description.Replace("#rn", "\r\n"), "NotePad");
		GUILayout.EndScrollView();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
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
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("NEW CAMPAIGN", "GreenButton"))
		{
			ActivateMenu("MenuNewCampaign");
		}
		GUILayout.FlexibleSpace();
		// SELECT is greyed out for missions after the current level. GUI.enabled is restored right
		// after so later controls stay active.
		if (selectedLevel.Level > Master.LevelCampaign)
		{
			GUI.enabled = false;
		}
		if (GUILayout.Button("SELECT", "GreenButton"))
		{
			// Resetting the stored view makes MenuBase.Awake open the main menu the next time a
			// menu wakes.
			Master.ActiveMenuView = "MenuPrincipale";
			Master.SelectedLevelName = selectedLevel.ID;
			Application.LoadLevel("Configurator");
		}
		GUI.enabled = true;
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	private void DrawMissionButton(MenuLevel level, float ContentWidth, float ContentHeight)
	{
		string style = string.Empty;
		GUIContent label;
		// Later missions get the locked icon and earlier ones the checked icon, both in the locked
		// style. Only the current level uses MissionButton, with no icon.
		if (level.Level > Master.LevelCampaign)
		{
			style = "LockedMissionButton";
			label = new GUIContent(level.Title, LockedTexture);
		}
		else if (level.Level < Master.LevelCampaign)
		{
			style = "LockedMissionButton";
			label = new GUIContent(level.Title, CheckedTexture);
		}
		else
		{
			style = "MissionButton";
			label = new GUIContent(level.Title);
		}
		// A toggle that is off returns true when clicked, which selects its mission. Clicking the
		// selected one leaves the selection unchanged.
		if (GUILayout.Toggle(selectedLevel == level, label, style, GUILayout.Width(ContentWidth * 0.8f), GUILayout.Height(ContentHeight * 0.15f)))
		{
			selectedLevel = level;
		}
	}

	protected override void Update()
	{
		base.Update();
		if (Input.touchCount <= 0)
		{
			return;
		}
		// Only the first touch is read. Dragging it left of 40% of the screen width scrolls the
		// mission list, and dragging it right of that line scrolls the briefing.
		Touch touch = Input.GetTouch(0);
		if (touch.position.x < Screen.width * 0.4f && touch.phase == TouchPhase.Moved)
		{
			scrollPosition.y += touch.deltaPosition.y;
		}
		if (touch.position.x > Screen.width * 0.4f && touch.phase == TouchPhase.Moved)
		{
			briefingScrollPosition.y += touch.deltaPosition.y;
		}
	}
}
