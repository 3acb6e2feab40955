using UnityEngine;

public class ProjectileController : MonoBehaviour
{
	/// <summary>
	/// Who fired it; an empty name does no damage.
	/// </summary>
	public string SourceName = string.Empty;
	public float Damage;
}
