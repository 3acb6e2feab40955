using UnityEngine;

/// <summary>
/// The end of a mission: the result and, after a win, the score; CONTINUE goes back to the main
/// menu.
/// </summary>
public class MenuEnd : ViewBase
{
	protected override void OnShow()
	{
		base.OnShow();
		Master.MenuEnd = true;
	}

	protected override void DrawContent(float ContentWidth, float ContentHeight)
	{
		bool won = Master.GameState == eGameState.WIN;

		GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label(won ? "MISSION COMPLETE" : "GAME OVER", "Clear");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();

		if (won)
		{
			GUILayout.BeginArea(new Rect(0, ContentHeight * 0.15f, ContentWidth, ContentHeight * 0.7f));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(string.Format("SCORE: {0}", Master.ActiveLevel.LevelScore), "Clear");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}

		GUILayout.BeginArea(new Rect(0, ContentHeight * 0.85f, ContentWidth, ContentHeight * 0.15f));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.Space(Master.ActiveGuiSet.Margin);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("CONTINUE", "GreenButton"))
		{
			// A mission is recorded only after a win; a survivor run ends only in game over, and
			// keeps a new best score then.
			if (won || Master.GameMode == eGameMode.INFINITE)
			{
				Master.ActiveLevel.ConfirmWin();
			}
			Master.ActiveMenuView = "MenuPrincipale";
			Application.LoadLevel("Menu");
		}
		GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
