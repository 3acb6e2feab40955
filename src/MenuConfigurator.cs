/*
 * Draws the arsenal configuration screen using Unity's immediate-mode GUI. A top band shows the
 * credits and the title, a grid of weapon-group toggles sits in the middle, and BACK/START buttons
 * sit along the bottom. Picking a group stores it, reloads the list on the sibling
 * MenuConfiguratorList, and enables only that group's MenuGUITarget in the scene. Both buttons
 * leave the screen by calling Application.LoadLevel.
 */
using UnityEngine;

public class MenuConfigurator : MenuBase
{

  public int EditorCredits = 0;
  public string EditorLevelName = string.Empty;

  string selectedGroup = "GUN 1"; 

  protected override void Start() {
    base.Start();
    // Only when no level name is set yet do the inspector fields supply both the level name and
    // the credits; otherwise they are ignored.
    if (string.IsNullOrEmpty(Master.SelectedLevelName)) {
      Master.SelectedLevelName = EditorLevelName;
      Master.Credits = EditorCredits;
    }
  }

  protected override void DrawContent(float ContentWidth, float ContentHeight) {

    // This area and the next use the same rectangle, so the two layouts overlap. Here the credits
    // label is pushed to the right edge, two margins in.
    GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight * 0.15f));
    GUILayout.BeginVertical(); 
    GUILayout.FlexibleSpace();
    GUILayout.BeginHorizontal();
    GUILayout.FlexibleSpace();   
    GUILayout.Label(string.Format("CREDITS: {0}", Master.Credits), "BoxScore");
    GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
    GUILayout.EndHorizontal();
    GUILayout.FlexibleSpace();
    GUILayout.EndVertical();
    GUILayout.EndArea();

    // The title is centred across the same band by flexible space on both sides.
    GUILayout.BeginArea(new Rect(0, 0, ContentWidth, ContentHeight * 0.15f));
    GUILayout.BeginVertical(); 
    GUILayout.FlexibleSpace();
    GUILayout.BeginHorizontal();
    GUILayout.FlexibleSpace();   
    GUILayout.Label("ARSENAL", "Clear");
    GUILayout.FlexibleSpace();   
    GUILayout.EndHorizontal();
    GUILayout.FlexibleSpace();
    GUILayout.EndVertical();
    GUILayout.EndArea();

    // The toggle grid covers the right 60% of the width and runs from 15% to 40% of the height.
    // For example, 1000x800 content gives x=400, y=120, 600 wide and 200 high.
    GUILayout.BeginArea(new Rect(ContentWidth * 0.4f , ContentHeight * 0.15f , 
      ContentWidth * 0.6f, ContentHeight * 0.25f));

    GUILayout.BeginHorizontal();
    GUILayout.Space(Master.ActiveGuiSet.Margin);
    GUILayout.Space(Master.ActiveGuiSet.Margin);
    GUILayout.BeginVertical();
    GUILayout.FlexibleSpace();
    GUILayout.BeginHorizontal();
    // Toggle returns its current state, so the selected group's toggle calls LoadGroup on every
    // GUI pass. The equality guard in LoadGroup turns those repeated calls into no-ops.
    if (GUILayout.Toggle(selectedGroup == "GUN 1", "GUN 1", "MissionButton",
      GUILayout.Height(ContentHeight * 0.1f))) {
      LoadGroup("GUN 1");
    }
    if (GUILayout.Toggle(selectedGroup == "GUN 2", "GUN 2", "MissionButton", 
      GUILayout.Height(ContentHeight * 0.1f))) {
      LoadGroup("GUN 2");
    }
    if (GUILayout.Toggle(selectedGroup == "MISC", "MISC", "MissionButton", 
      GUILayout.Height(ContentHeight * 0.1f))) {
      LoadGroup("MISC");
    }
    GUILayout.EndHorizontal();
    GUILayout.BeginHorizontal();
    if (GUILayout.Toggle(selectedGroup == "CANNON 1", "CANNON 1", "MissionButton",
      GUILayout.Height(ContentHeight * 0.1f))) {
      LoadGroup("CANNON 1");
    }
    if (GUILayout.Toggle(selectedGroup == "CANNON 2", "CANNON 2", "MissionButton", 
      GUILayout.Height(ContentHeight * 0.1f))) {
      LoadGroup("CANNON 2");
    }
    GUILayout.EndHorizontal();
    GUILayout.FlexibleSpace();
    GUILayout.EndVertical();
    GUILayout.Space(Master.ActiveGuiSet.Margin);
    GUILayout.EndHorizontal();

    GUILayout.EndArea();

    // The bottom 15% of the content holds the navigation buttons.
    GUILayout.BeginArea(new Rect(0, ContentHeight * 0.85f, ContentWidth, ContentHeight * 0.15f));
    GUILayout.BeginVertical(); 
    GUILayout.FlexibleSpace();
    GUILayout.Space(Master.ActiveGuiSet.Margin);
    GUILayout.BeginHorizontal();
    GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
    if (GUILayout.Button("BACK", "GreenButton")) {
      // Back to menu
      Master.ActiveMenuView = "MenuPrincipale";
      Application.LoadLevel("Menu");
    }
    GUILayout.FlexibleSpace();   
    if (GUILayout.Button("START", "GreenButton")) {
      // Start the mission
      this.transform.GetComponent<MenuLoading>().Show();
      Application.LoadLevel(Master.SelectedLevelName);
    }
    GUILayout.Space(Master.ActiveGuiSet.Margin * 2);
    GUILayout.EndHorizontal();
    GUILayout.FlexibleSpace();   
    GUILayout.EndVertical();
    GUILayout.EndArea();

  }

  /// <summary>
  /// Method is called when clicking on one of the group toggles
  /// </summary>
  /// <param name="groupID">Group ID.</param>
  void LoadGroup(string groupID) {
    // Clicking the group that is already selected changes nothing.
    if (selectedGroup != groupID ) {
      // A new one, store it
      selectedGroup = groupID;
      this.transform.GetComponent<MenuConfiguratorList>().LoadList(groupID);
      // Now to the job. We disable all targets, then enable the one selected
      DisableTargets();
      // MISC has no scene target, so all four targets stay disabled for it.
      if (groupID != "MISC") {
        GameObject.Find(groupID).GetComponent<MenuGUITarget>().enabled = true;
      }
      // If the current weaponlist is visible, hide it
      if (this.transform.GetComponent<MenuWeapon>().WindowState == eViewState.VISIBLE) {
        this.transform.GetComponent<MenuWeapon>().Hide();
        this.transform.GetComponent<MenuConfiguratorList>().Show();
      }

    }
  }

  /// <summary>
  /// Finds each of the four target objects by name and disables its MenuGUITarget component.
  /// </summary>
  void DisableTargets() {
    GameObject.Find("GUN 1").GetComponent<MenuGUITarget>().enabled = false;
    GameObject.Find("GUN 2").GetComponent<MenuGUITarget>().enabled = false;
    GameObject.Find("CANNON 1").GetComponent<MenuGUITarget>().enabled = false;
    GameObject.Find("CANNON 2").GetComponent<MenuGUITarget>().enabled = false;
  }
}
