/*
 * Switches between menus. Activating a named menu hides every MenuBase on this object, then
 * enables and shows each MenuBase on the named object, highest Order first, and stores the name in
 * Master.ActiveMenuView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MenuBase : ViewBase
{
	public int Order;

	public void ActivateMenu(string view)
	{
		if (!string.IsNullOrEmpty(view))
		{
			foreach (MenuBase menuBase in transform.GetComponents<MenuBase>())
			{
				menuBase.Hide();
			}
		}
		GameObject activeMenu = GameObject.Find(view);
		List<MenuBase> list = new List<MenuBase>(activeMenu.GetComponents<MenuBase>());
		// Sorts by descending Order, so components with Orders 1, 3 and 2 are shown 3, 2, 1.
		list.Sort((a, b) => b.Order.CompareTo(a.Order));
		foreach (MenuBase item in list)
		{
			item.enabled = true;
			item.Show();
		}
		Master.ActiveMenuView = view;
	}

	protected override void Awake()
	{
		base.Awake();
		// Each menu reopens the stored view when it wakes, which is why SELECT in the campaign
		// screen resets that value before loading a scene.
		ActivateMenu(Master.ActiveMenuView);
	}
}
