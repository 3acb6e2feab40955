using UnityEngine;

/// <summary>
/// The "Configurator" scene, the arsenal: the menus on the object that Master.ActiveMenuView
/// names, and the ship's four slots, each with a marker that the slot tabs switch on.
/// </summary>
public static class ConfiguratorScene
{
	public static void Build()
	{
		Transform camera = Scenes.Camera();

		GameObject menus = Scenes.View<MenuMP3>("MenuPrincipale");
		MenuConfigurator configurator = menus.AddComponent<MenuConfigurator>();
		configurator.EditorLevelName = "Mission1";
		configurator.EditorCredits = 1000;
		menus.AddComponent<MenuConfiguratorList>().TransitionEffect = eViewEffect.SLIDE;
		menus.AddComponent<MenuWeapon>();
		menus.AddComponent<MenuWeaponsList>().Items = Scenes.Items;
		menus.AddComponent<MenuLoading>();

		GameObject ship = Scenes.Add("Warship");
		ship.transform.position = new Vector3(0f, 0f, 30f);
		string[] slots = { "GUN 1", "GUN 2", "CANNON 1", "CANNON 2" };
		for (int i = 0; i < slots.Length; i++)
		{
			GameObject slot = Scenes.Add(slots[i], ship.transform);
			slot.transform.localPosition = new Vector3(i * 4f - 6f, 2f, 0f);
			MenuGUITarget target = slot.AddComponent<MenuGUITarget>();
			target.TargetCamera = camera;
			target.TargetTexture = Scenes.Blank("SlotMarker");
			target.enabled = false;
		}
	}
}
