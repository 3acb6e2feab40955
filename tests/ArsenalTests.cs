/*
 * Tests of the arsenal scene, "Configurator": buying, selecting, refuelling and repairing items on
 * the GUN, CANNON and MISC slot tabs, and how each game mode keeps its own loadout. Each test
 * starts the scene through Play, clicks controls by their text, and checks the last recorded GUI
 * pass from EngineHost, the saved PlayerPrefs and Master's fields. Row, Pictures and Models read
 * that state back as a row's joined texts, the pictures in list order and the model objects under
 * a slot. After a saved value is changed by hand, EngineHost.Frame is run so the next pass shows
 * it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ArsenalTests
{
	/// <summary>
	/// The texts of a list row, from its picture to the next one; "(off)" marks a greyed control.
	/// </summary>
	private static string Row(string id)
	{
		List<GuiEntry> pass = EngineHost.LastPass;
		// A row starts at the Area entry drawn with the item's picture id. FindIndex takes the
		// first match, so if two rows shared an id, the earlier row would be read.
		int start = pass.FindIndex(e => e.Kind == "Area" && e.Texture == id);
		Assert.True(start >= 0, "no row " + id + " on screen");
		List<string> texts = new List<string>();
		// Reading stops at the next Area or Texture entry, which begins the next row. Entries
		// without text are skipped. For example, a bought gun that is not yet selected yields
		// "Light gun, 20 mm, 100/100, 30, SELECT".
		for (int i = start + 1; i < pass.Count && pass[i].Kind != "Area" && pass[i].Kind != "Texture"; i++)
		{
			if (!string.IsNullOrEmpty(pass[i].Text))
				texts.Add(pass[i].Text + (pass[i].Enabled ? string.Empty : " (off)"));
		}
		return string.Join(", ", texts);
	}

	private static List<string> Pictures()
	{
		// One picture id for each Area entry, in drawing order, which is the order of the list's
		// rows.
		return EngineHost.LastPass.FindAll(e => e.Kind == "Area").ConvertAll(e => e.Texture);
	}

	private static string[] Models(string slot)
	{
		// Child names under the slot object, in child order. The tests expect a fitted model to
		// appear as its prefab name plus "(Clone)", such as "B2(Clone)".
		Transform transform = GameObject.Find(slot).transform;
		string[] names = new string[transform.GetChildCount()];
		for (int i = 0; i < names.Length; i++)
			names[i] = transform.GetChild(i).name;
		return names;
	}

	private static void Arsenal(string list)
	{
		// Picks a list on the main menu, then confirms with SELECT, which opens the Configurator
		// scene.
		Play.Click(list);
		Play.Click("SELECT");
	}

	[Fact]
	public void SlotTabsLoadTheirListMoveTheMarkerAndCloseTheDetail()
	{
		Play.Start("Configurator");
		// An unlabelled picture button opens the item detail, with its ammo line. Switching tabs
		// must close that detail and load the new tab's pictures.
		Play.Click(string.Empty, 2);
		Assert.True(Play.Shows("AMMO: 150"));
		Play.Click("CANNON 2");
		Assert.Equal(new[] { "C2C1", "C2C2", "C2C3" }, Pictures());
		Assert.False(Play.Shows("AMMO: 150"));
		// Only the slot target of the chosen tab is enabled.
		Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(new[] { "GUN 1", "GUN 2", "CANNON 1", "CANNON 2" }, s => Play.Find<MenuGUITarget>(s).enabled));
		Play.Click("MISC");
		Assert.Equal(new[] { "M1A1", "M1A2" }, Pictures());
		Assert.DoesNotContain(EngineHost.LastPass, e => e.Texture == "SlotMarker");
	}

	[Fact]
	public void CampaignRowsBuySelectRefuelAndRepairForTheirPrice()
	{
		Play.Start("Configurator");
		Play.Click("GUN 2");
		Play.Click("BUY");
		Play.Click("BUY");
		Assert.Equal("Light gun, 20 mm, 100/100, 30, SELECT", Row("G2B1"));
		Play.Click("SELECT");
		Assert.Equal("G2B1", PlayerPrefs.GetString("GUN 2"));
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("FCG2B2"), PlayerPrefs.GetInt("FLG2B2"), PlayerPrefs.GetInt("FSG2B2") });
		// Lowering the stored amount below full and running one frame makes the row show 40/100
		// and offer REFUEL.
		PlayerPrefs.SetInt("G2B1", 40);
		EngineHost.Frame();
		Assert.Equal("Light gun, 20 mm, 40/100, EQUIPPED, 30, REFUEL", Row("G2B1"));
		Play.Click("REFUEL");
		// Refuelling charges the row's price of 30 and fills the amount back to 100.
		Assert.Equal(860 - 30, Master.Credits);
		Assert.Equal(100, PlayerPrefs.GetInt("G2B1"));
		Play.Click("MISC");
		Assert.Equal("Armour plate, Hull, 100, 70, BUY", Row("M1A1"));
		Play.Click("BUY");
		PlayerPrefs.SetInt("M1A1", 40);
		EngineHost.Frame();
		// REPAIR costs 35, which is half of the plate's price of 70.
		Assert.Equal("Armour plate, Hull, 40/100, EQUIPPED, 35, REPAIR", Row("M1A1"));
		Play.Click("REPAIR");
		// 830 is what the refuel left (860 − 30). From that, 70 goes for the plate and 35 for the
		// repair.
		Assert.Equal(830 - 70 - 35, Master.Credits);
		Assert.Equal(100, PlayerPrefs.GetInt("M1A1"));
	}

	[Theory]
	[InlineData(eGameMode.SINGLEMISSION, "L_", 1)]
	[InlineData(eGameMode.INFINITE, "S_", 10)]
	public void MissionModeRowsUseTheirOwnFlagsAndLoadoutAndGreyRepairAndRefuel(eGameMode mode, string prefix, int times)
	{
		Play.Start("Configurator", "MenuPrincipale", mode);
		// In these modes the equipped gun is free and REFUEL is greyed. Survivor rows show ten
		// times the campaign amount: 100 becomes 1000.
		Assert.Equal("Light gun, 20 mm, " + 100 * times + ", EQUIPPED, 0, REFUEL (off)", Row("G1B1"));
		Play.Click("BUY");
		Assert.Equal("Light gun, 20 mm, " + 100 * times + ", 0, SELECT", Row("G1B1"));
		// Clearing the campaign flag of G1B2 leaves its mission-mode row unchanged, because these
		// modes read their own flags and their L_ or S_ loadout keys.
		PlayerPrefs.SetInt("FCG1B2", 0);
		Play.Click("SELECT");
		Assert.Equal("G1B1", PlayerPrefs.GetString(prefix + "GUN 1"));
		Assert.Equal("Heavy gun, 40 mm, " + 150 * times + ", 40, SELECT", Row("G1B2"));
		PlayerPrefs.SetInt("G1B1", 40);
		EngineHost.Frame();
		Assert.False(Play.Control("REFUEL").Enabled);
		Play.Click("MISC");
		Play.Click("BUY");
		PlayerPrefs.SetInt("M1A1", 40);
		Play.Click("REPAIR");
		Assert.Equal("Armour plate, Hull, " + 100 * times + ", EQUIPPED, 35, REPAIR (off)", Row("M1A1"));
		// 1000 credits, less 80 for the heavy gun and 70 for the plate. The greyed REPAIR took
		// nothing.
		Assert.Equal(1000 - 80 - 70, Master.Credits);
	}

	[Fact]
	public void FittedModelsReplaceTheOldOneAndComeBackWithTheScene()
	{
		Play.Start("Configurator");
		// The scene starts with B1 under GUN 1. Buying the heavy gun replaces it, so the slot
		// still has exactly one child.
		Assert.Equal(new[] { "B1(Clone)" }, Models("GUN 1"));
		Play.Click("BUY");
		Assert.Equal(new[] { "B2(Clone)" }, Models("GUN 1"));
		Assert.Equal("Light gun, 20 mm, 100/100, 0, SELECT", Row("G1B1"));
		Play.Click("CANNON 1");
		Play.Click("BUY");
		Play.Click("BACK");
		Arsenal("Campaign");
		// After leaving and reopening the arsenal, the saved loadout fits the models again. GUN 2,
		// which was never bought, stays empty.
		Assert.Equal(new[] { "B2(Clone)" }, Models("GUN 1"));
		Assert.Equal(new[] { "C1(Clone)" }, Models("CANNON 1"));
		Assert.Empty(Models("GUN 2"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PictureButtonSwapsTheListForTheItemDetail()
	{
		Play.Start("Configurator");
		Play.Click("CANNON 1");
		// The detail replaces the whole list: no pictures and no BUY, only the item's box, name,
		// ammo and cost.
		Play.Click(string.Empty, 3);
		Assert.Empty(Pictures());
		Assert.False(Play.Shows("BUY"));
		Assert.Contains(EngineHost.LastPass, e => e.Kind == "Box" && e.Texture == "C1C3");
		Assert.True(Play.Shows("Missile"));
		Assert.True(Play.Shows("AMMO: 40"));
		Assert.True(Play.Shows("COST: 400"));
	}

	[Fact]
	public void BackReturnsToTheMainMenuAndStartLoadsTheChosenMission()
	{
		Play.Start();
		Arsenal("Campaign");
		Play.Click("BACK");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.True(Play.Shows("Campaign"));
		// Level 2 unlocks Convoy. START shows LOADING... on the next frame and loads Mission2.
		Master.LevelCampaign = 2;
		Play.Click("Campaign");
		Play.Click("Convoy");
		Play.Click("SELECT");
		Assert.True(EngineHost.Click("START"));
		EngineHost.Frame();
		Assert.True(Play.Shows("LOADING..."));
		Assert.Equal("Mission2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(eGameMode.CAMPAIGN)]
	[InlineData(eGameMode.SINGLEMISSION)]
	[InlineData(eGameMode.INFINITE)]
	public void BuyIsGreyedOutWithoutEnoughCredits(eGameMode mode)
	{
		Play.Start("Configurator", "MenuPrincipale", mode);
		// 79 is one credit short of the heavy gun's 80. Its BUY is greyed, and clicking it leaves
		// the credits unchanged.
		Master.Credits = 79;
		Play.Click("BUY");
		Assert.Equal("Heavy gun, 40 mm, " + (mode == eGameMode.INFINITE ? "1500" : "150") + ", 80, BUY (off)", Row("G1B2"));
		Assert.Equal(79, Master.Credits);
		Play.Click("MISC");
		// On MISC the 70-credit plate is still affordable, but the next item is not.
		Assert.True(Play.Control("BUY", 1).Enabled);
		Assert.False(Play.Control("BUY", 2).Enabled);
		// With exactly 80 the purchase goes through and leaves 0.
		Master.Credits = 80;
		Play.Click("GUN 1");
		Play.Click("BUY");
		Assert.Equal(0, Master.Credits);
	}

	[Theory]
	[InlineData("GUN 2", "G2B1", "REFUEL", 30)]
	[InlineData("MISC", "M1A1", "REPAIR", 35)]
	public void RefuelAndRepairAreGreyedOutWhenFullOrUnaffordable(string tab, string id, string button, int half)
	{
		Play.Start("Configurator");
		Play.Click(tab);
		Play.Click("BUY");
		// Just after buying, the item is full, so its button is greyed.
		Assert.False(Play.Control(button).Enabled);
		PlayerPrefs.SetInt(id, 40);
		// At 40 the button needs the price: one credit short keeps it greyed, and the exact amount
		// enables it.
		Master.Credits = half - 1;
		EngineHost.Frame();
		Assert.False(Play.Control(button).Enabled);
		Master.Credits = half;
		EngineHost.Frame();
		Assert.True(Play.Control(button).Enabled);
	}

	[Fact]
	public void EachModeFitsAndReadsOnlyItsOwnLoadout()
	{
		Play.Start();
		Master.Credits = 1000;
		Arsenal("Campaign");
		Play.Click("GUN 2");
		Play.Click("BUY");
		Play.Click("BACK");
		Arsenal("Single Mission");
		// A campaign purchase fits nothing in single mission or survivor.
		Assert.Empty(Models("GUN 2"));
		Play.Click("GUN 2");
		Assert.Equal("Light gun, 20 mm, 100, 30, SELECT", Row("G2B1"));
		Play.Click("BUY");
		Play.Click("BACK");
		Arsenal("Survivor");
		Assert.Empty(Models("GUN 2"));
		Play.Click("BACK");
		Arsenal("Campaign");
		Assert.Equal(new[] { "B1(Clone)" }, Models("GUN 2"));
		// Campaign keeps G2B1 under "GUN 2" and single mission keeps G2B2 under "L_GUN 2".
		// Survivor bought nothing, so "S_GUN 2" gives the empty default.
		Assert.Equal(new[] { "G2B1", "G2B2", string.Empty }, new[] { PlayerPrefs.GetString("GUN 2"), PlayerPrefs.GetString("L_GUN 2"), PlayerPrefs.GetString("S_GUN 2") });
	}
}
