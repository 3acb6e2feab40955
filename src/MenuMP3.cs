/*
 * Draws empty header and footer boxes, a left panel 40% wide over the middle 70% of the height,
 * and a right panel 60% wide covering only 15% to 40% of the height.
 */
using UnityEngine;

public class MenuMP3 : MenuBase 
{
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUI.Box(new Rect(0,0,ContentWidth,ContentHeight*0.15f), string.Empty, "Box");
		GUI.Box(new Rect(0,ContentHeight*0.15f,ContentWidth*0.4f,ContentHeight*0.7f), 
				string.Empty, "Box");
		GUI.Box(new Rect(ContentWidth*0.4f,ContentHeight*0.15f,ContentWidth*0.6f,ContentHeight*0.25f), 
				string.Empty, "Box");
		GUI.Box(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f),
				string.Empty, "Box");
	}

}
