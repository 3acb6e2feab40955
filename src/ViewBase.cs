using UnityEngine;

/// <summary>
/// Base of every view. A view starts HIDDEN; Show fades or slides it in, Hide takes it out and
/// disables it. While not hidden, OnGUI draws it through DrawContent.
/// </summary>
public class ViewBase : MonoBehaviour
{
	public eViewEffect TransitionEffect = eViewEffect.FADE;

	public float TransitionTime = 0.3f;

	/// <summary>
	/// Given here, the set whose pixel range holds the screen width becomes the active one.
	/// </summary>
	public GUISet[] GUISets;

	[HideInInspector]
	public eViewState WindowState = eViewState.HIDDEN;

	private float transitionElapsed;

	protected int Margin
	{
		get { return Master.ActiveGuiSet.Margin; }
	}

	protected virtual void Awake()
	{
		if (GUISets == null)
			return;
		foreach (GUISet set in GUISets)
		{
			if (Screen.width >= set.PixelResFrom && Screen.width <= set.PixelResTo)
				Master.ActiveGuiSet = set;
		}
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
		if (WindowState != eViewState.FADEIN && WindowState != eViewState.FADEOUT)
			return;
		transitionElapsed += Time.deltaTime;
		if (transitionElapsed < TransitionTime)
			return;
		if (WindowState == eViewState.FADEIN)
		{
			WindowState = eViewState.VISIBLE;
			OnShowCompleted();
		}
		else
		{
			WindowState = eViewState.HIDDEN;
			enabled = false;
		}
	}

	public void Show()
	{
		enabled = true;
		WindowState = eViewState.FADEIN;
		transitionElapsed = 0f;
		OnShow();
	}

	/// <summary>
	/// A view that is not showing is disabled at once.
	/// </summary>
	public void Hide()
	{
		if (WindowState == eViewState.HIDDEN)
		{
			enabled = false;
			return;
		}
		WindowState = eViewState.FADEOUT;
		transitionElapsed = 0f;
	}

	protected virtual void OnShow()
	{
	}

	protected virtual void OnShowCompleted()
	{
	}

	protected virtual void DrawContent(float ContentWidth, float ContentHeight)
	{
	}

	private void OnGUI()
	{
		GUI.skin = Master.ActiveGuiSet.Skin;
		if (WindowState == eViewState.HIDDEN)
			return;
		// How far in the view is: 0 off screen or transparent, 1 fully shown.
		float shown = Mathf.Clamp01(transitionElapsed / TransitionTime);
		if (WindowState == eViewState.VISIBLE)
			shown = 1f;
		else if (WindowState == eViewState.FADEOUT)
			shown = 1f - shown;
		if (TransitionEffect == eViewEffect.FADE)
		{
			Color color = GUI.color;
			color.a = shown;
			GUI.color = color;
			DrawContent(Screen.width, Screen.height);
			color.a = 1f;
			GUI.color = color;
		}
		else
		{
			GUI.BeginGroup(new Rect(Screen.width * (1f - shown), 0f, Screen.width, Screen.height));
			DrawContent(Screen.width, Screen.height);
			GUI.EndGroup();
		}
	}
}
