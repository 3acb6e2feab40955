/*
 * Paints a backdrop: an optional full-screen background texture, three empty boxes banding the
 * content at 15%, 70% and 15% of its height, and an optional logo at the top-left.
 */
using UnityEngine;

public class MenuMP1 : MenuBase 
{
	public Texture TextureBackground;
	public Texture Logo;
	
	protected override void DrawContent (float ContentWidth, float ContentHeight)
	{
		// Depth 10 lets scripts with a lower GUI.depth draw on top of this backdrop.
		GUI.depth=10;
		if(TextureBackground!=null)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),TextureBackground);
		GUI.Box(new Rect(0,0,ContentWidth,ContentHeight*0.15f), string.Empty, "Box");
		GUI.Box(new Rect(0,ContentHeight*0.15f,ContentWidth,ContentHeight*0.7f), 
				string.Empty, "Box");
		GUI.Box(new Rect(0, ContentHeight*0.85f, ContentWidth, ContentHeight*0.15f),
				string.Empty, "Box");
		if(Logo!=null)
			GUI.DrawTexture(new Rect(Master.ActiveGuiSet.Margin, Master.ActiveGuiSet.Margin, ContentWidth*0.2f, ContentHeight*0.2f), Logo, ScaleMode.ScaleToFit);
	}

}
