/*
 * Rocks the object about its z axis: each roll eases from level out to a randomized angle and back
 * over a randomized duration, then swaps direction for the next roll.
 */
using UnityEngine;

public class Rollio : MonoBehaviour {
	public float RollTime = 10f;
	public float RollAngle = 10f; // RollAngle in degrees; the direction is multiplied by -1 once per roll to give wiggle effect
	private float zAngleMult = 1;
	public float RollTimeVariation;
	public float RollAngleVariation;
	private float currentRollTime;
	private float currentRollAngle;
	private float elapsedRollTime;
	private float zAngle;
	
	// Use this for initialization
	void Start () {
		elapsedRollTime = 0;
		currentRollTime = RollTime + Random.Range(-RollTimeVariation, RollTimeVariation);
		currentRollAngle = RollAngle + Random.Range(-RollAngleVariation, RollAngleVariation);
	}
	
	void FixedUpdate () {
		elapsedRollTime += Time.deltaTime;
		
		// First half of the roll rises toward currentRollAngle; the second half mirrors time so it
		// eases back to zero, e.g. duration 10 at elapsed 7.5 gives (10-7.5)/5 = 0.5.
		if (elapsedRollTime<currentRollTime/2) {
			zAngle = Easing.EaseOut(elapsedRollTime/(currentRollTime/2),EasingType.Sine) * currentRollAngle;
		}
		else if (elapsedRollTime<currentRollTime) {
			zAngle = Easing.EaseOut((currentRollTime-elapsedRollTime)/(currentRollTime/2),EasingType.Sine) * currentRollAngle;
		}
		else {
			// A roll ended, so draw a fresh duration and angle.
			elapsedRollTime = 0;
			currentRollTime = RollTime + Random.Range(-RollTimeVariation, RollTimeVariation);
			currentRollAngle = RollAngle + Random.Range(-RollAngleVariation, RollAngleVariation);
			zAngleMult = zAngleMult*-1;
		}

		// Only z is replaced; x and y keep their current values.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,zAngle*zAngleMult);
	}
}
