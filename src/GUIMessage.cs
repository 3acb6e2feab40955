using UnityEngine;

/// <summary>
/// A message in the middle of the screen, shown after a delay for a while; a new message replaces
/// the old one.
/// </summary>
public class GUIMessage : MonoBehaviour
{
	private string message = string.Empty;
	private float duration;
	private float delay;
	private float elapsed;

	public void DisplayMessage(string message, float duration, float delay)
	{
		this.message = message;
		this.duration = duration;
		this.delay = delay;
		elapsed = 0;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
	}

	private void OnGUI()
	{
		if (elapsed < delay || elapsed >= delay + duration)
		{
			return;
		}
		GUI.skin = Master.ActiveGuiSet.Skin;
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label(message, "Message");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
