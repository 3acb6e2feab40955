/*
 * Draws TargetTexture centred on this object's screen point as seen through TargetCamera, flipping
 * y because GUI coordinates start at the top.
 */
using UnityEngine;

public class MenuGUITarget : MonoBehaviour 
{
	public Transform TargetCamera;
	public Texture TargetTexture;
	
	private void OnGUI()
	{
		Vector3 position = TargetCamera.camera.WorldToScreenPoint(transform.position);
		GUI.DrawTexture(
			new Rect(position.x-TargetTexture.width/2, Screen.height-position.y-TargetTexture.height/2,
				TargetTexture.width, TargetTexture.height)
			,TargetTexture);
	}
}
