using UnityEngine;

/// <summary>
/// Easing curves that start fast and slow down: 0 at 0 and 1 at 1.
/// </summary>
public static class Easing
{
	public static float EaseOut(float linearStep, EasingType type)
	{
		switch (type)
		{
			case EasingType.Step:
				return linearStep < 0.5f ? 0f : 1f;
			case EasingType.Sine:
				return Mathf.Sin(linearStep * Mathf.PI / 2f);
			case EasingType.Quadratic:
				return 1f - Mathf.Pow(1f - linearStep, 2f);
			case EasingType.Cubic:
				return 1f - Mathf.Pow(1f - linearStep, 3f);
			case EasingType.Quartic:
				return 1f - Mathf.Pow(1f - linearStep, 4f);
			case EasingType.Quintic:
				return 1f - Mathf.Pow(1f - linearStep, 5f);
			default:
				return linearStep;
		}
	}
}
