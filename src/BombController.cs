using UnityEngine;

public class BombController : MonoBehaviour
{
	/// <summary>
	/// Who dropped it; an empty name does no damage.
	/// </summary>
	public string SourceName = string.Empty;
	public bool Exploded;
	public float Damage;
}
