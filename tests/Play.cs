using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's scenes, as a fresh install would, and plays it through the
/// stand-in's clicks.
/// </summary>
public static class Play
{
	public static void Start(string scene = "Menu", string menu = "MenuPrincipale", eGameMode mode = eGameMode.CAMPAIGN)
	{
		EngineHost.Reset();
		Scenes.SplashNext = "MenuPrincipale";
		Scenes.Register();
		Master.LoadPrefs();
		Master.ActiveMenuView = menu;
		Master.ActiveGuiSet = new GUISet();
		Master.SelectedLevelName = string.Empty;
		Master.GameMode = mode;
		Master.GameState = eGameState.MENU;
		Master.ActiveLevel = null;
		Master.MainController = null;
		EngineHost.LoadLevel(scene);
		EngineHost.Run(1f);
	}

	/// <summary>
	/// Clicks a control that is on screen, then lets a second pass.
	/// </summary>
	public static void Click(string text, int number = 1)
	{
		Assert.True(EngineHost.Click(text, number), "no control " + text + " on screen");
		EngineHost.Run(1f);
	}

	public static GuiEntry Control(string text, int number = 1)
	{
		List<GuiEntry> found = EngineHost.LastPass.FindAll(e => e.Text == text);
		return found.Count >= number ? found[number - 1] : null;
	}

	public static bool Shows(string text)
	{
		return Control(text) != null;
	}

	/// <summary>
	/// START in the arsenal, then the camera's intro up to the first frame that plays.
	/// </summary>
	public static Level Mission(bool intro = true)
	{
		Click("START");
		for (int i = 0; i < 200 && intro && Master.GameState != eGameState.PLAYING; i++)
			EngineHost.Frame();
		return Master.ActiveLevel;
	}

	/// <summary>
	/// A fresh copy of the mission's template, placed at the ship, as `hit NAME` makes it.
	/// </summary>
	public static GameObject Copy(string template)
	{
		return (GameObject)Object.Instantiate(Scenes.Templates[template], GameObject.Find("Warship").transform.position, Quaternion.identity);
	}

	/// <summary>
	/// The object hits the warship, as the physics reports it.
	/// </summary>
	public static void Hit(GameObject other)
	{
		EngineHost.TriggerEnter(GameObject.Find("Warship"), other.GetComponent<Collider>());
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
