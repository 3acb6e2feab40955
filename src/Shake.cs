using UnityEngine;

/// <summary>
/// Shakes its object for a few frames around where it was, then puts it back.
/// </summary>
public class Shake : MonoBehaviour
{
	private int framesLeft;
	private float strength;
	private bool shaking;
	private Vector3 originalPosition;

	public void Run()
	{
		Run(5, 0.1f);
	}

	/// <summary>
	/// A run during a shake restarts it around the same original position.
	/// </summary>
	public void Run(int count, float strength)
	{
		if (!shaking)
		{
			originalPosition = transform.localPosition;
			shaking = true;
		}
		framesLeft = count;
		this.strength = strength;
	}

	private void Update()
	{
		if (!shaking)
		{
			return;
		}
		if (framesLeft > 0)
		{
			transform.localPosition = originalPosition + new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), Random.Range(-strength, strength));
			framesLeft--;
		}
		else
		{
			transform.localPosition = originalPosition;
			shaking = false;
		}
	}
}
