using UnityEngine;

/// <summary>
/// Base of the enemies: what they aim at, how hurt they are and the damage they do on contact.
/// </summary>
public class EnemyControllerBase : MonoBehaviour
{
	public Transform Target;
	public OnEnemyEnded EnemyEnded;
	public int DamageLevel;
	public float Damage = 10;

	private bool ended;

	/// <summary>
	/// Reports the end once, destroyed when DamageLevel reached 3, and removes the enemy.
	/// </summary>
	public void EndedCallback()
	{
		if (ended)
		{
			return;
		}
		ended = true;
		if (EnemyEnded != null)
		{
			EnemyEnded(DamageLevel >= 3);
		}
		Destroy(gameObject);
	}
}
