/*
 * Builds the "Menu" scene as a splash object followed by one view object per menu. The splash gets
 * a logo, an auto-hide delay of 2, the menu that Scenes.SplashNext names, and two GUI sets chosen
 * by pixel resolution. Each view comes from Scenes.View, which adds its backdrop at Order 1, and
 * the menu components are then added to that same object. BuildStarring is a separate, smaller
 * scene with a backdrop, a back menu and a rolling ship.
 */
using UnityEngine;

/// <summary>
/// The "Menu" scene: one object a view, named as ActivateMenu calls it; and the "Starring" scene.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		Scenes.Camera();

		// The two GUI sets cover the pixel ranges 0 to 800 and 801 to 4096, which do not overlap,
		// so a resolution in that span matches exactly one set. Only the phone set gives IconSize,
		// so the tablet set keeps the field's default.
		MenuBackground splash = Scenes.Add("MenuBackground").AddComponent<MenuBackground>();
		splash.LogoTexture = Scenes.Blank("Logo");
		splash.AutoHideDelay = 2f;
		splash.NextMenu = Scenes.SplashNext;
		splash.GUISets = new GUISet[]
		{
			new GUISet { Name = "Phone", Skin = new GUISkin { name = "SkinSmall" }, PixelResFrom = 0, PixelResTo = 800, Margin = 4, IconSize = 24 },
			new GUISet { Name = "Tablet", Skin = new GUISkin { name = "SkinLarge" }, PixelResFrom = 801, PixelResTo = 4096, Margin = 8 }
		};

		GameObject principale = Scenes.View<MenuMP1>("MenuPrincipale");
		// GetComponent fetches the backdrop that View already added, so its textures are set
		// before MenuPrincipale and MenuLoading join it on the same object.
		principale.GetComponent<MenuMP1>().TextureBackground = Scenes.Blank("Background");
		principale.GetComponent<MenuMP1>().Logo = Scenes.Blank("Logo");
		principale.AddComponent<MenuPrincipale>();
		principale.AddComponent<MenuLoading>();

		MenuCampaign campaign = Scenes.View<MenuMP2>("MenuCampaign").AddComponent<MenuCampaign>();
		campaign.CheckedTexture = Scenes.Blank("Checked");
		campaign.LockedTexture = Scenes.Blank("Locked");
		// Each call of Missions builds a new array, so the campaign list and the single mission
		// list share no MenuLevel objects.
		campaign.MenuLevels = Missions();

		Scenes.View<MenuMP4>("MenuNewCampaign").AddComponent<MenuNewCampaign>();

		MenuSingleMission single = Scenes.View<MenuMP2>("MenuSingleMission").AddComponent<MenuSingleMission>();
		single.LockedTexture = Scenes.Blank("Locked");
		single.MenuLevels = Missions();

		MenuSurvivor survivor = Scenes.View<MenuMP2>("MenuSurvivor").AddComponent<MenuSurvivor>();
		survivor.LockedTexture = Scenes.Blank("Locked");
		// The single entry's ID "Survivor" is the name of the endless scene that MissionScenes
		// registers.
		survivor.MenuLevels = new MenuLevel[]
		{
			new MenuLevel { ID = "Survivor", Level = 1, Title = "Survivor", Description = "Wave after wave, ever larger.#rnHold out as long as you can." }
		};

		Scenes.View<MenuMP4>("MenuOptions").AddComponent<MenuOptions>();

		GameObject credits = Scenes.View<MenuMP1>("MenuCredits");
		credits.AddComponent<MenuCredits>().CyvavanTexture = Scenes.Blank("StudioLogo");
		credits.AddComponent<MenuBackCredits>();

		Scenes.View<MenuMP4>("MenuTest").AddComponent<MenuTest>();
	}

	/// <summary>
	/// Six missions, listed out of order as an inspector may hold them.
	/// </summary>
	private static MenuLevel[] Missions()
	{
		return new MenuLevel[]
		{
			new MenuLevel { ID = "Mission2", Level = 2, Title = "Convoy", Description = "Sink the two gunboats that shadow the convoy.#rnThey are marked in red." },
			new MenuLevel { ID = "Mission1", Level = 1, Title = "First Watch", Description = "Patrol the bay.#rnAircraft come in from the north." },
			new MenuLevel { ID = "Mission3", Level = 3, Title = "Narrows", Description = "Boats wait in the narrows.#rnKeep the ship afloat." },
			new MenuLevel { ID = "Mission4", Level = 4, Title = "Night Raid", Description = "Bombers at night.#rnWatch both sides." },
			new MenuLevel { ID = "Mission5", Level = 5, Title = "Open Sea", Description = "A long crossing.#rnThree waves are expected." },
			new MenuLevel { ID = "Mission6", Level = 6, Title = "Last Stand", Description = "The whole enemy fleet.#rnGood luck." }
		};
	}

	/// <summary>
	/// The cast: a backdrop with the HOME strip, and the ship rolling on the waves.
	/// </summary>
	public static void BuildStarring()
	{
		Scenes.Camera();
		// This view object reuses the name "MenuPrincipale" in the Starring scene, with MenuMP5 as
		// its backdrop.
		GameObject starring = Scenes.View<MenuMP5>("MenuPrincipale");
		starring.AddComponent<MenuBack>();
		Rollio ship = Scenes.Add("Ship").AddComponent<Rollio>();
		// The ship rolls with a period of 4, varied by up to 1, and its angle varies by 2.
		ship.RollTime = 4f;
		ship.RollTimeVariation = 1f;
		ship.RollAngleVariation = 2f;
	}
}
