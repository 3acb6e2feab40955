/*
 * Moves the player ship forward at a constant speed and adds up damage from trigger contacts with
 * projectiles, bombs and enemies whose DamageLevel is at least 3. Every contact that deals damage
 * adds to a running total. It recomputes DamageFactor as total divided by Resistance and must then
 * call UpdateDamage. UpdateDamage ends the game once DamageFactor reaches 1 or more, or else
 * restarts the fade of the red hit bar. OnGUI draws the health bar from DamageFactor, and only
 * while the game is PLAYING.
 */
using UnityEngine;

/// <summary>
/// This class act as the player, controlling it's movement and health (damage).
/// </summary>
public class WarshipController : MonoBehaviour
{
	public Transform DamageExplosion;
	public Transform DamageSound;
	public Transform Explosion;

	[HideInInspector]
	public float DamageFactor;
	[HideInInspector]
	public float DamageLevel;

	/// <summary>
	/// Running damage total, only ever increased here.
	/// </summary>
	private float currentDamage;
	/// <summary>
	/// Alpha of the red hit bar, where 1 is fully opaque and 0 or less means it is not drawn.
	/// </summary>
	private float afterDamageTime;

	/// <summary>
	/// Damage total at which DamageFactor reaches 1 and the ship is destroyed.
	/// </summary>
	public float Resistance = 30;
	public float Speed = 15;
	
	void Start() 
	{
		// Set velocity of ship, depending on defined speed.
		this.rigidbody.velocity = new Vector3(0, 0, Speed);
	}

	void OnTriggerEnter(Collider other)
	{
		// Handle projectile collisions.
		if (Master.GameState != eGameState.PLAYING) return;
		
		ProjectileController projectileCtrl = other.GetComponent<ProjectileController>();
		// Only projectiles with a non-empty SourceName count as hits.
		if (projectileCtrl != null && !string.IsNullOrEmpty(projectileCtrl.SourceName))
		{		
			currentDamage += projectileCtrl.Damage;
			DamageFactor = currentDamage / Resistance;
			UpdateDamage();
			
			Camera.main.transform.GetComponent<Shake>().Run();

			// Any projectile dealing 100 or more is treated as a bomb and gets the explosion
			// effect.
			if (projectileCtrl.Damage >= 100)
			{
				// If a bomb, perform extra visual effects.
				Transform damageExplosion = (Transform)Instantiate(DamageExplosion, new Vector3(other.transform.position.x, 7f, other.transform.position.z), Quaternion.identity);
				// Parenting keeps the explosion moving with the ship.
				damageExplosion.parent = this.transform;
			
				// Explode
				damageExplosion.GetComponentInChildren<ParticleEmitter>().Emit();
				Camera.main.transform.GetComponent<Shake>().Run(10, 0.2f);
			}
			else
			{
				// Small shake with no visual effects.
				Instantiate(DamageSound, other.transform.position, Quaternion.identity);
				Camera.main.transform.GetComponent<Shake>().Run();
			}
			
			// Hide projectile.
			Destroy(other.gameObject);
		}
		
		BombController bombCtrl = other.GetComponent<BombController>();
		if (bombCtrl != null && !string.IsNullOrEmpty(bombCtrl.SourceName))
		{
			// A bomb that has already exploded is removed without dealing damage.
			if (bombCtrl.Exploded == false)
			{
				// Handle damage.
				currentDamage += bombCtrl.Damage;
				DamageFactor = currentDamage / Resistance;
				UpdateDamage();
				
				Camera.main.transform.GetComponent<Shake>().Run();
			
				// Damage visual effects.
				Transform damageExplosion = (Transform)Instantiate(DamageExplosion, new Vector3(other.transform.position.x, 10f, other.transform.position.z), Quaternion.identity);
				damageExplosion.parent = this.transform;
			
				// Explode
				damageExplosion.GetComponentInChildren<ParticleEmitter>().Emit();
			}
			
			// Hide bomb.
			Destroy(other.gameObject);
		}
		
		EnemyControllerBase enemyCtrl = other.GetComponent<EnemyControllerBase>();
		// Enemies below DamageLevel 3 pass through without effect.
		if (enemyCtrl != null && enemyCtrl.DamageLevel >= 3)
		{
			// Handle damage.
			currentDamage += enemyCtrl.Damage;
			DamageFactor = currentDamage / Resistance;
			UpdateDamage();
			
			Camera.main.transform.GetComponent<Shake>().Run();
			
			// Damage visual effects.
			Transform damageExplosion = (Transform)Instantiate(DamageExplosion, new Vector3(other.transform.position.x, 10f, other.transform.position.z), Quaternion.identity);
			damageExplosion.parent = this.transform;
			
			// Explode
			damageExplosion.GetComponentInChildren<ParticleEmitter>().Emit();

			// Call done.
			enemyCtrl.EndedCallback();
		}
	}
	
	private void UpdateDamage()
	{
		// Update damage status.
		if (DamageFactor >= 1)
		{
			// The ship explodes and the ocean stops before the level switches to game over.
			Destroyed();
			Master.ActiveLevel.GameOver();
		}
		else
		{
			// The red hit bar starts fully opaque and fades over about one second as each repaint
			// pass of OnGUI subtracts frame time.
			afterDamageTime = 1f;
		}
	}
	
	public void Destroyed()
	{
		// Stop ocean from flowing.
		GameObject.Find("Ocean").GetComponent<WaterSimple>().ZSpeed = 0;
		
		// Destroyed ship.
		Explosion.GetComponent<EmitterController>().StartEmit();
	}
	
	void OnGUI()
	{
		if (Master.GameState != eGameState.PLAYING) return;
		
		// Update skin.
		GUI.skin = Master.ActiveGuiSet.Skin;
		
		// Darker colored bar.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
		GUILayout.Space(Master.ActiveGuiSet.Margin);
        GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
        // Half-screen-wide background, centered by the flexible spaces on both sides.
        GUILayout.Box("", "HealthBackgroundBar", GUILayout.Width(Screen.width / 2));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		// Normal health status.
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
		GUILayout.Space(Master.ActiveGuiSet.Margin);
        GUILayout.BeginHorizontal();
        // A quarter-width offset lines the bar up with the centered background. With an 800-pixel
        // screen and DamageFactor 0.25, it starts at 200 and is 300 wide.
        GUILayout.Space(Screen.width / 4);
        GUILayout.Box("", "HealthBar", GUILayout.Width(Screen.width / 2 * (1f - DamageFactor)));
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		
		if (afterDamageTime > 0)
		{
			Color color = GUI.color;
			// The red bar fades as afterDamageTime falls from 1 toward 0.
			color.a = afterDamageTime;
			GUI.color = color;
			
			// Hit status.
			GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
			GUILayout.BeginVertical();
			GUILayout.Space(Master.ActiveGuiSet.Margin);
	        GUILayout.BeginHorizontal();
	        GUILayout.Space(Screen.width / 4);
	        GUILayout.Box("", "HealthRedBar", GUILayout.Width(Screen.width / 2 * (1f - DamageFactor)));
	        GUILayout.FlexibleSpace();
	        GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			
			// OnGUI runs several times per frame, once per event, so the fade is only applied
			// during Repaint to count each frame once.
			if (Event.current.type == EventType.Repaint)
			{
				afterDamageTime -= Time.deltaTime;
			}
		}
	}
}
