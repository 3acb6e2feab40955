/*
 * Serializable record of a GUI skin, name, pixel range, margin and icon size.
 */
using System;
using UnityEngine;

[Serializable]
public class GUISet
{
	public GUISkin Skin;

	public string Name;

	public int PixelResFrom;

	public int PixelResTo;

	public int Margin;

	public int IconSize = 32;
}
