/*
 * Draws empty header and footer boxes, each 15% of the height, plus one middle panel covering the
 * left 40% of the width.
 */
using UnityEngine;

public class MenuMP5 : MenuBase 
{
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUI.Box(new Rect(0,0,ContentWidth,ContentHeight*0.15f), string.Empty, "Box");
		GUI.Box(new Rect(0,ContentHeight*0.15f,ContentWidth*0.4f,ContentHeight*0.7f), 
				string.Empty, "Box");
		GUI.Box(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f),
				string.Empty, "Box");
	}

}
