/*
 * A loadout and shop menu built on Unity's immediate-mode GUI, listing the weapons of one group
 * taken from the MenuWeaponsList component and letting the player buy, select, repair or refuel
 * them. Each game mode keeps its own records in PlayerPrefs: campaign uses the bare slot name and
 * the "FC" owned flag, single mission uses the "L_" slot prefix and the "FL" flag, and any other
 * mode uses "S_" and "FS". Ammo is stored under the item ID alone and is shared by all modes.
 * SelectWeapon ties the menu to the scene by storing the choice and swapping the model parented
 * under the scene object named after the slot. Start must run before the first DrawContent, since
 * drawing reads the list that LoadList builds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;
using Event = UnityEngine.Event;

public class MenuConfiguratorList : MenuBase
{
    /// <summary>
    /// Items of the group last passed to LoadList; DrawContent iterates it each GUI pass, so an
    /// empty group just draws an empty scroll view.
    /// </summary>
    private List<DestroyerItem> currentList;
    /// <summary>
    /// Scroll offset of the list, written both by the GUI scroll view and by touch drags in Update,
    /// and reset to the top whenever a new group is loaded.
    /// </summary>
    private Vector2 scrollPosition = Vector2.zero;
    /// <summary>
    /// Slot or group name currently shown; it doubles as the PlayerPrefs key suffix for the
    /// equipped item and as the name of the scene object that holds that slot's model.
    /// </summary>
    private String selectedGroup = "GUN 1";

    protected override void Start()
    {
        base.Start();

        // First throws if no item has the ID G1B1, so the weapons list must contain it.
        DestroyerItem firstItem = GetComponent<MenuWeaponsList>()
            .Items
            .First(a => a.ID == "G1B1");

        // Every start grants G1B1 as owned in all three modes and refills its ammo, overwriting
        // any partly used ammo count from an earlier session.
        PlayerPrefs.SetInt(firstItem.ID, firstItem.Ammo);
        PlayerPrefs.SetInt("FC" + firstItem.ID, 1);
        PlayerPrefs.SetInt("FL" + firstItem.ID, 1);
        PlayerPrefs.SetInt("FS" + firstItem.ID, 1);

        // Builds the initial list before any slot is restored, so DrawContent has a non-null list
        // on its first pass.
        LoadList("GUN 1");

        // Restores the saved weapon for each of the four slots through SelectWeapon, which also
        // rebuilds the slot models in the scene; GUN 1 falls back to G1B1 and the other slots to
        // empty, which leaves them without a model.
        if (Master.GameMode == eGameMode.CAMPAIGN)
        {
            SelectWeapon("GUN 1", PlayerPrefs.GetString("GUN 1", "G1B1"));
            SelectWeapon("GUN 2", PlayerPrefs.GetString("GUN 2", String.Empty));
            SelectWeapon("CANNON 1", PlayerPrefs.GetString("CANNON 1", String.Empty));
            SelectWeapon("CANNON 2", PlayerPrefs.GetString("CANNON 2", String.Empty));
        }
        else if (Master.GameMode == eGameMode.SINGLEMISSION)
        {
            SelectWeapon("GUN 1", PlayerPrefs.GetString("L_GUN 1", "G1B1"));
            SelectWeapon("GUN 2", PlayerPrefs.GetString("L_GUN 2", String.Empty));
            SelectWeapon("CANNON 1", PlayerPrefs.GetString("L_CANNON 1", String.Empty));
            SelectWeapon("CANNON 2", PlayerPrefs.GetString("L_CANNON 2", String.Empty));
        }
        else
        {
            SelectWeapon("GUN 1", PlayerPrefs.GetString("S_GUN 1", "G1B1"));
            SelectWeapon("GUN 2", PlayerPrefs.GetString("S_GUN 2", String.Empty));
            SelectWeapon("CANNON 1", PlayerPrefs.GetString("S_CANNON 1", String.Empty));
            SelectWeapon("CANNON 2", PlayerPrefs.GetString("S_CANNON 2", String.Empty));
        }
    }

    /// <summary>
    /// Filtering compares GroupID exactly, so a group with no matching items yields an empty list
    /// rather than an error.
    /// </summary>
    public void LoadList(string GroupID)
    {
        selectedGroup = GroupID;
        currentList = GetComponent<MenuWeaponsList>().Items.Where(a => a.GroupID == GroupID).ToList();
        scrollPosition = Vector2.zero;
    }

    /// <summary>
    /// Switches the menu's transition effect to fade once showing has completed.
    /// </summary>
    protected override void OnShowCompleted()
    {
        TransitionEffect = eViewEffect.FADE;
    }

    protected override void DrawContent(float ContentWidth, float ContentHeight)
    {
        // The list occupies the left 40 percent of the content, starting 15 percent down and 70
        // percent tall; Update uses the same 40 percent split to decide which touches scroll it.
        GUILayout.BeginArea(new Rect(0, ContentHeight * 0.15f, ContentWidth * 0.4f, ContentHeight * 0.7f));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical(GUILayout.Height(ContentHeight - Margin * 6), GUILayout.Width(ContentWidth - Margin * 6));
        GUILayout.Space(Margin * 3);
        scrollPosition = GUILayout.BeginScrollView(scrollPosition, false, true, GUILayout.Width(ContentWidth * 0.39f), GUILayout.Height(ContentHeight * 0.64f));

        int counter = 0;
        // Each row gets the 70 percent height as its reference, so a row is 0.35 × 0.7 = 24.5
        // percent of the content height; with ContentHeight 1000, row 2 sits at y = 490 with
        // height 245.
        foreach (var item in currentList)
        {
            if (Master.GameMode == eGameMode.CAMPAIGN)
                DrawItem(item, ContentWidth * 0.4f, ContentHeight * 0.7f, counter);
            else if (Master.GameMode == eGameMode.SINGLEMISSION)
                DrawItemSingleMission(item, ContentWidth * 0.4f, ContentHeight * 0.7f, counter);
            else
                DrawItemSurvivor(item, ContentWidth * 0.4f, ContentHeight * 0.7f, counter);

            counter++;
        }

        GUILayout.EndScrollView();

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Campaign row drawer. Ownership is read from the "FC" flag and the equipped item from the
    /// bare slot key, and buying, repairing and refuelling all charge Master.Credits.
    /// </summary>
    private void DrawItem(DestroyerItem item, float ContentWidth, float ContentHeight, int index)
    {
        string ammo = String.Empty;

        // Stored ammo of zero also covers an item never bought, so only the maximum is shown;
        // stored 30 with Ammo 50 shows "30/50".
        if (PlayerPrefs.GetInt(item.ID, 0) == 0)
        {
            ammo = String.Format("{0}", item.Ammo);
        }
        else
        {
            ammo = String.Format("{0}/{1}", PlayerPrefs.GetInt(item.ID, 0), item.Ammo);
        }

        // Empty background box for the row, drawn first so the image and controls below paint over
        // it.
        GUILayout.BeginArea(new Rect(Master.ActiveGuiSet.Margin * 2, ContentHeight * 0.35f * index, ContentWidth * 0.88f, ContentHeight * 0.35f), String.Empty, "BoxInt");
        GUILayout.EndArea();

        // The image area holds a transparent full-size button, so a click anywhere on the picture
        // hides this menu and opens the MenuWeapon detail view for the item.
        GUILayout.BeginArea(new Rect(Master.ActiveGuiSet.Margin * 2, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), item.Image, "BoxImage");
        if (GUILayout.Button(String.Empty, "Clear"))
        {
            Hide();
            GetComponent<MenuWeapon>().ShowWeapon(item);
        }
        GUILayout.EndArea();

        GUILayout.BeginVertical(GUILayout.Height(ContentHeight * 0.35f));
        GUILayout.BeginHorizontal();

        GUILayout.Space(Master.ActiveGuiSet.Margin * 4);
        GUILayout.BeginVertical(GUILayout.Width(ContentWidth * 0.46f));
        GUILayout.Label(item.Title);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.Label(item.Subtitle);
        GUILayout.FlexibleSpace();
        GUILayout.Label(ammo);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.BeginVertical(GUILayout.Width(ContentWidth * 0.35f));
        GUILayout.Space(Master.ActiveGuiSet.Margin);

        // MISC items are never equipped into a slot; owning one is shown as equipped and its only
        // later action is repair.
        if (selectedGroup == "MISC")
        {
            if (PlayerPrefs.GetInt("FC" + item.ID, 0) == 0)
            {
                GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                // Disabling GUI before the button greys it out and makes it ignore clicks;
                // GUI.enabled is restored right after so later controls stay active.
                if (Master.Credits < item.Cost)
                    GUI.enabled = false;

                if (GUILayout.Button("BUY", "BoxRed"))
                {
                    // A purchase fills the ammo and sets all three owned flags, so an item bought
                    // in one mode counts as owned in every mode.
                    PlayerPrefs.SetInt(item.ID, item.Ammo);
                    PlayerPrefs.SetInt("FC" + item.ID, 1);
                    PlayerPrefs.SetInt("FL" + item.ID, 1);
                    PlayerPrefs.SetInt("FS" + item.ID, 1);

                    Master.Credits -= item.Cost;
                }

                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
            else
            {
                GUILayout.BeginArea(new Rect(0, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), String.Empty, "BoxImage");
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("EQUIPPED", "LabelRed");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();

                // Repair costs half the price using integer division, so a cost of 75 charges 37.
                GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                // Repair is blocked when the stored ammo already equals the maximum or the player
                // can't afford half the cost.
                if ((PlayerPrefs.GetInt(item.ID, 0) == item.Ammo) || (Master.Credits < item.Cost / 2))
                    GUI.enabled = false;

                if (GUILayout.Button("REPAIR", "BoxRed"))
                {
                    PlayerPrefs.SetInt(item.ID, item.Ammo);
                    Master.Credits -= item.Cost / 2;
                }

                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
        }
        else
        {
            // The equipped check reads the campaign slot key directly, matching the key
            // SelectWeapon writes in campaign mode.
            if (item.ID == PlayerPrefs.GetString(selectedGroup, String.Empty))
            {
                GUILayout.BeginArea(new Rect(0, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), String.Empty, "BoxImage");
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("EQUIPPED", "LabelRed");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();

                GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                if ((PlayerPrefs.GetInt(item.ID, 0) == item.Ammo) || (Master.Credits < item.Cost / 2))
                    GUI.enabled = false;

                if (GUILayout.Button("REFUEL", "BoxRed"))
                {
                    PlayerPrefs.SetInt(item.ID, item.Ammo);
                    Master.Credits -= item.Cost / 2;
                }

                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
            else
            {
                // Not-owned weapons offer BUY, which also equips the item into the current slot in
                // the same click.
                if (PlayerPrefs.GetInt("FC" + item.ID, 0) == 0)
                {
                    GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                    if (Master.Credits < item.Cost)
                        GUI.enabled = false;

                    if (GUILayout.Button("BUY", "BoxRed"))
                    {
                        PlayerPrefs.SetInt(item.ID, item.Ammo);
                        PlayerPrefs.SetInt("FC" + item.ID, 1);
                        PlayerPrefs.SetInt("FL" + item.ID, 1);
                        PlayerPrefs.SetInt("FS" + item.ID, 1);

                        SelectWeapon(selectedGroup, item.ID);
                        Master.Credits -= item.Cost;
                    }

                    GUI.enabled = true;
                    GUILayout.Space(Master.ActiveGuiSet.Margin);
                }
                else
                {
                    // Owned weapons that aren't equipped show half the cost, yet SELECT charges
                    // nothing and only equips the item.
                    GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                    if (GUILayout.Button("SELECT", "BoxGreen"))
                    {
                        SelectWeapon(selectedGroup, item.ID);
                    }

                    GUILayout.Space(Master.ActiveGuiSet.Margin);
                }
            }
        }

        GUILayout.Space(Master.ActiveGuiSet.Margin);
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Single-mission row drawer. It shows the maximum ammo only, checks ownership through the "FL"
    /// flag and the equipped item through the "L_" slot key, and never offers a working repair or
    /// refuel.
    /// </summary>
    private void DrawItemSingleMission(DestroyerItem item, float ContentWidth, float ContentHeight, int index)
    {
        string ammo = String.Format("{0}", item.Ammo);

        GUILayout.BeginArea(new Rect(Master.ActiveGuiSet.Margin * 2, ContentHeight * 0.35f * index, ContentWidth * 0.86f, ContentHeight * 0.35f), String.Empty, "BoxInt");
        GUILayout.EndArea();

        GUILayout.BeginArea(new Rect(Master.ActiveGuiSet.Margin * 2, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), item.Image, "BoxImage");
        if (GUILayout.Button(String.Empty, "Clear"))
        {
            Hide();
            GetComponent<MenuWeapon>().ShowWeapon(item);
        }
        GUILayout.EndArea();

        GUILayout.BeginVertical(GUILayout.Height(ContentHeight * 0.35f));
        GUILayout.BeginHorizontal();

        GUILayout.Space(Master.ActiveGuiSet.Margin * 4);
        GUILayout.BeginVertical(GUILayout.Width(ContentWidth * 0.46f));
        GUILayout.Label(item.Title);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.Label(item.Subtitle);
        GUILayout.FlexibleSpace();
        GUILayout.Label(ammo);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.BeginVertical(GUILayout.Width(ContentWidth * 0.35f));
        GUILayout.Space(Master.ActiveGuiSet.Margin);

        if (selectedGroup == "MISC")
        {
            // Ownership here is the "FL" flag, which a purchase in any mode also sets.
            if (PlayerPrefs.GetInt("FL" + item.ID, 0) == 0)
            {
                GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                if (Master.Credits < item.Cost)
                    GUI.enabled = false;

                if (GUILayout.Button("BUY", "BoxRed"))
                {
                    PlayerPrefs.SetInt(item.ID, item.Ammo);
                    PlayerPrefs.SetInt("FC" + item.ID, 1);
                    PlayerPrefs.SetInt("FL" + item.ID, 1);
                    PlayerPrefs.SetInt("FS" + item.ID, 1);

                    Master.Credits -= item.Cost;
                }

                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
            else
            {
                GUILayout.BeginArea(new Rect(0, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), String.Empty, "BoxImage");
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("EQUIPPED", "LabelRed");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();

                GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));
                // Repair is drawn greyed out and its result is discarded, so it can't be used in
                // this mode.
                GUI.enabled = false;
                GUILayout.Button("REPAIR", "BoxRed");
                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
        }
        else
        {
            if (item.ID == PlayerPrefs.GetString("L_" + selectedGroup, String.Empty))
            {
                GUILayout.BeginArea(new Rect(0, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), String.Empty, "BoxImage");
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("EQUIPPED", "LabelRed");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();

                // Unlike campaign, the equipped row here shows the full cost, and the refuel
                // button is always disabled.
                GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));
                GUI.enabled = false;
                GUILayout.Button("REFUEL", "BoxRed");
                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
            else
            {
                if (PlayerPrefs.GetInt("FL" + item.ID, 0) == 0)
                {
                    GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                    if (Master.Credits < item.Cost)
                        GUI.enabled = false;

                    if (GUILayout.Button("BUY", "BoxRed"))
                    {
                        PlayerPrefs.SetInt(item.ID, item.Ammo);
                        PlayerPrefs.SetInt("FC" + item.ID, 1);
                        PlayerPrefs.SetInt("FL" + item.ID, 1);
                        PlayerPrefs.SetInt("FS" + item.ID, 1);

                        SelectWeapon(selectedGroup, item.ID);
                        Master.Credits -= item.Cost;
                    }

                    GUI.enabled = true;
                    GUILayout.Space(Master.ActiveGuiSet.Margin);
                }
                else
                {
                    GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                    if (GUILayout.Button("SELECT", "BoxGreen"))
                    {
                        SelectWeapon(selectedGroup, item.ID);
                    }

                    GUILayout.Space(Master.ActiveGuiSet.Margin);
                }
            }
        }

        GUILayout.Space(Master.ActiveGuiSet.Margin);
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Row drawer for any mode other than campaign or single mission. It checks ownership through
    /// the "FS" flag and the equipped item through the "S_" slot key, and leaves repair and refuel
    /// disabled.
    /// </summary>
    private void DrawItemSurvivor(DestroyerItem item, float ContentWidth, float ContentHeight, int index)
    {
        // Displays ten times the item's ammo, so Ammo 50 appears as "500"; the stored ammo value
        // is not changed.
        string ammo = String.Format("{0}", item.Ammo * 10);

        GUILayout.BeginArea(new Rect(Master.ActiveGuiSet.Margin * 2, ContentHeight * 0.35f * index, ContentWidth * 0.86f, ContentHeight * 0.35f), String.Empty, "BoxInt");
        GUILayout.EndArea();

        GUILayout.BeginArea(new Rect(Master.ActiveGuiSet.Margin * 2, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), item.Image, "BoxImage");
        if (GUILayout.Button(String.Empty, "Clear"))
        {
            Hide();
            GetComponent<MenuWeapon>().ShowWeapon(item);
        }
        GUILayout.EndArea();

        GUILayout.BeginVertical(GUILayout.Height(ContentHeight * 0.35f));
        GUILayout.BeginHorizontal();

        GUILayout.Space(Master.ActiveGuiSet.Margin * 4);
        GUILayout.BeginVertical(GUILayout.Width(ContentWidth * 0.46f));
        GUILayout.Label(item.Title);
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.Label(item.Subtitle);
        GUILayout.FlexibleSpace();
        GUILayout.Label(ammo);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();

        GUILayout.BeginVertical(GUILayout.Width(ContentWidth * 0.35f));
        GUILayout.Space(Master.ActiveGuiSet.Margin);

        if (selectedGroup == "MISC")
        {
            // Ownership here is the "FS" flag, which a purchase in any mode also sets.
            if (PlayerPrefs.GetInt("FS" + item.ID, 0) == 0)
            {
                GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                if (Master.Credits < item.Cost)
                    GUI.enabled = false;

                if (GUILayout.Button("BUY", "BoxRed"))
                {
                    PlayerPrefs.SetInt(item.ID, item.Ammo);
                    PlayerPrefs.SetInt("FC" + item.ID, 1);
                    PlayerPrefs.SetInt("FL" + item.ID, 1);
                    PlayerPrefs.SetInt("FS" + item.ID, 1);

                    Master.Credits -= item.Cost;
                }

                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
            else
            {
                GUILayout.BeginArea(new Rect(0, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), String.Empty, "BoxImage");
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("EQUIPPED", "LabelRed");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();

                GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));
                GUI.enabled = false;
                GUILayout.Button("REPAIR", "BoxRed");
                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
        }
        else
        {
            // The equipped item for this mode lives under the "S_" prefix, the same key
            // SelectWeapon writes when the mode is neither campaign nor single mission.
            if (item.ID == PlayerPrefs.GetString("S_" + selectedGroup, String.Empty))
            {
                GUILayout.BeginArea(new Rect(0, ContentHeight * 0.35f * index, ContentWidth * 0.4f, ContentHeight * 0.3f), String.Empty, "BoxImage");
                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();
                GUILayout.Label("EQUIPPED", "LabelRed");
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();
                GUILayout.EndArea();

                GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));
                GUI.enabled = false;
                GUILayout.Button("REFUEL", "BoxRed");
                GUI.enabled = true;
                GUILayout.Space(Master.ActiveGuiSet.Margin);
            }
            else
            {
                if (PlayerPrefs.GetInt("FS" + item.ID, 0) == 0)
                {
                    GUILayout.Label(String.Format("{0}", item.Cost), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                    if (Master.Credits < item.Cost)
                        GUI.enabled = false;

                    if (GUILayout.Button("BUY", "BoxRed"))
                    {
                        PlayerPrefs.SetInt(item.ID, item.Ammo);
                        PlayerPrefs.SetInt("FC" + item.ID, 1);
                        PlayerPrefs.SetInt("FL" + item.ID, 1);
                        PlayerPrefs.SetInt("FS" + item.ID, 1);

                        SelectWeapon(selectedGroup, item.ID);
                        Master.Credits -= item.Cost;
                    }

                    GUI.enabled = true;
                    GUILayout.Space(Master.ActiveGuiSet.Margin);
                }
                else
                {
                    GUILayout.Label(String.Format("{0}", item.Cost / 2), "BoxInt", GUILayout.Height(ContentHeight * 0.12f));

                    if (GUILayout.Button("SELECT", "BoxGreen"))
                    {
                        SelectWeapon(selectedGroup, item.ID);
                    }

                    GUILayout.Space(Master.ActiveGuiSet.Margin);
                }
            }
        }

        GUILayout.Space(Master.ActiveGuiSet.Margin);
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Stores the choice under the mode's key, then replaces the model under the scene object named
    /// GroupID; passing an empty ItemID only removes the current model.
    /// </summary>
    public void SelectWeapon(String GroupID, String ItemID)
    {
        if (Master.GameMode == eGameMode.CAMPAIGN)
            PlayerPrefs.SetString(GroupID, ItemID);
        else if (Master.GameMode == eGameMode.SINGLEMISSION)
            PlayerPrefs.SetString("L_" + GroupID, ItemID);
        else
            PlayerPrefs.SetString("S_" + GroupID, ItemID);

        // MISC has only the stored choice and no slot object, so the scene is left untouched.
        if (GroupID == "MISC")
            return;

        // Only the first child is removed, so each slot object is expected to hold at most one
        // weapon model; Unity's Destroy takes effect at the end of the frame.
        if (GameObject.Find(GroupID).transform.GetChildCount() > 0)
            Destroy(GameObject.Find(GroupID).transform.GetChild(0).gameObject);

        if (!String.IsNullOrEmpty(ItemID))
        {
            // The prefab is loaded from Resources by the ID with its first two characters removed,
            // so item G1B1 loads the resource "B1".
            GameObject weapon = (GameObject)Instantiate(Resources.Load(ItemID.Substring(2), typeof(GameObject)));
            // The new model is parented under the slot object and zeroed in local position and
            // rotation, so it takes the slot's placement.
            weapon.transform.parent = GameObject.Find(GroupID).transform;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
        }
    }

    protected override void Update()
    {
        base.Update();

        // Only the first touch is read, and only drags starting over the left 40 percent of the
        // screen where the list is drawn move it.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.position.x < (Screen.width * 0.4f))
            {
                switch (touch.phase)
                {
                    case TouchPhase.Moved:
                        // The drag's vertical delta in screen pixels is added straight to the
                        // scroll offset, so dragging up by 20 pixels raises scrollPosition.y by
                        // 20; the scroll view clamps the value on its next draw.
                        scrollPosition.y += touch.deltaPosition.y;
                        break;
                }
            }
        }
    }
}
