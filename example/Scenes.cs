using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes as the engine would load them, and the assets that Resources.Load finds. Every
/// picture is a blank placeholder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The menu that the splash leads to.
	/// </summary>
	public static string SplashNext = "MenuPrincipale";

	/// <summary>
	/// The inactive templates of the loaded mission, by name, for the host's trigger contacts.
	/// </summary>
	public static readonly Dictionary<string, GameObject> Templates = new Dictionary<string, GameObject>();

	/// <summary>
	/// Every arsenal item; the first two letters of an ID name its slot, the rest its model.
	/// </summary>
	public static readonly DestroyerItem[] Items =
	{
		Item("G1B1", "GUN 1", "Light gun", "20 mm", 100, 0),
		Item("G1B2", "GUN 1", "Heavy gun", "40 mm", 150, 80),
		Item("G1B3", "GUN 1", "Rapid gun", "30 mm twin", 200, 150),
		Item("G1B4", "GUN 1", "Gatling", "20 mm six barrels", 300, 300),
		Item("G2B1", "GUN 2", "Light gun", "20 mm", 100, 60),
		Item("G2B2", "GUN 2", "Heavy gun", "40 mm", 150, 80),
		Item("G2B3", "GUN 2", "Rapid gun", "30 mm twin", 200, 150),
		Item("G2B4", "GUN 2", "Gatling", "20 mm six barrels", 300, 300),
		Item("C1C1", "CANNON 1", "Cannon", "76 mm", 20, 90),
		Item("C1C2", "CANNON 1", "Heavy cannon", "127 mm", 30, 200),
		Item("C1C3", "CANNON 1", "Missile", "Guided", 40, 400),
		Item("C2C1", "CANNON 2", "Cannon", "76 mm", 20, 90),
		Item("C2C2", "CANNON 2", "Heavy cannon", "127 mm", 30, 200),
		Item("C2C3", "CANNON 2", "Missile", "Guided", 40, 400),
		Item("M1A1", "MISC", "Armour plate", "Hull", 100, 70),
		Item("M1A2", "MISC", "Heavy armour", "Hull and deck", 100, 150)
	};

	private static DestroyerItem Item(string id, string group, string title, string subtitle, int ammo, int cost)
	{
		return new DestroyerItem { ID = id, GroupID = group, Title = title, Subtitle = subtitle, Image = Blank(id), Ammo = ammo, Cost = cost };
	}

	/// <summary>
	/// Registers the scenes and the weapon models: one model a slot-free ID ("B1" for G1B1 and
	/// G2B1), an object with CannonController and a child with GunsController holding its Ammo.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Menu", MenuScene.Build);
		EngineHost.RegisterScene("Starring", MenuScene.BuildStarring);
		EngineHost.RegisterScene("Configurator", ConfiguratorScene.Build);
		MissionScenes.Register();
		foreach (DestroyerItem item in Items)
		{
			string model = item.ID.Substring(2);
			if (item.GroupID == "MISC" || Resources.Load(model, typeof(GameObject)) != null)
				continue;
			GameObject weapon = new GameObject(model);
			weapon.AddComponent<CannonController>();
			Add("Barrel", weapon.transform).AddComponent<GunsController>().Ammo = item.Ammo;
			EngineHost.RegisterResource(model, weapon);
		}
	}

	public static Texture Blank(string name)
	{
		return new Texture(name, 32, 32);
	}

	public static GameObject Add(string name, Transform parent = null)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject;
	}

	public static Transform Camera()
	{
		GameObject camera = Add("Main Camera");
		camera.AddComponent<Camera>();
		return camera.transform;
	}

	/// <summary>
	/// A view object with its backdrop, shown first, and its menus.
	/// </summary>
	public static GameObject View<TBackdrop>(string name) where TBackdrop : MenuBase
	{
		GameObject view = Add(name);
		view.AddComponent<TBackdrop>().Order = 1;
		return view;
	}
}
