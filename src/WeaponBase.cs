using UnityEngine;

/// <summary>
/// This is the base class for all weapons.
/// </summary>
public class WeaponBase : MonoBehaviour 
{
	/// <summary>
	/// Fire one time for 1 and only 1 fire.
	/// </summary>
	public virtual void Fire() {}
	
	/// <summary>
	/// Fire begin - multiple fires.
	/// </summary>
	public virtual void FireBegin() {}
	
	/// <summary>
	/// Fire end - multiple fires.
	/// </summary>
	public virtual void FireEnd() {}
}
