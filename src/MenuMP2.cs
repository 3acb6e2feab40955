/*
 * Draws four empty boxes: a full-width header over 15% of the height, a middle band split into
 * panels 40% and 60% wide, and a full-width 15% footer.
 */
using UnityEngine;

public class MenuMP2 : MenuBase 
{
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUI.Box(new Rect(0,0,ContentWidth,ContentHeight*0.15f), string.Empty, "Box");
		GUI.Box(new Rect(0,ContentHeight*0.15f,ContentWidth*0.4f,ContentHeight*0.7f), 
				string.Empty, "Box");
		GUI.Box(new Rect(ContentWidth*0.4f,ContentHeight*0.15f,ContentWidth*0.6f,ContentHeight*0.7f), 
				string.Empty, "Box");
		GUI.Box(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f),
				string.Empty, "Box");
	}

}
