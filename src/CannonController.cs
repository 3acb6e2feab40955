using UnityEngine;

public class CannonController : MonoBehaviour
{
	/// <summary>
	/// 0 to 3: gun 1, gun 2, cannon 1, cannon 2.
	/// </summary>
	public int ButtonIndex;
	public float FOVMax = 60;
}
