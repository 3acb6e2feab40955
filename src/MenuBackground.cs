/*
 * Shows a logo texture, either drawn over the whole screen with the chosen scale mode or centred
 * in a box, and can switch to NextMenu after a delay. The countdown starts at AutoHideDelay in
 * Start and only runs while the view is VISIBLE. A delay of zero or less turns it off.
 */
using UnityEngine;

public class MenuBackground : MenuBase
{
	public bool TextureScale;

	public ScaleMode TextureScaleMode = ScaleMode.ScaleAndCrop;

	public Texture LogoTexture;

	public float AutoHideDelay;

	public string NextMenu = string.Empty;

	private float timeLeft;

	protected override void Start()
	{
		base.Start();
		timeLeft = AutoHideDelay;
	}

	protected override void Update()
	{
		base.Update();
		if (WindowState == eViewState.VISIBLE && AutoHideDelay > 0f)
		{
			timeLeft -= Time.deltaTime;
			// Fires every frame while still VISIBLE once the count passes zero; timeLeft is not
			// reset here.
			if (timeLeft <= 0f)
			{
				ActivateMenu(NextMenu);
			}
		}
	}

	protected override void DrawContent(float ContentWidth, float ContentHeight)
	{
		if (TextureScale)
		{
			// This uses the full screen size rather than the content size passed in.
			GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), LogoTexture, TextureScaleMode);
			return;
		}
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Box(LogoTexture);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
}
