/*
 * Draws two empty boxes: one over the top 85% of the content and a 15% footer.
 */
using UnityEngine;

public class MenuMP4 : MenuBase 
{
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		GUI.Box(new Rect(0,0,ContentWidth,ContentHeight*0.85f), string.Empty, "Box");
		GUI.Box(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f),
				string.Empty, "Box");
	}
}
