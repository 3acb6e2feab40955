using UnityEngine;

public class EmitterController : MonoBehaviour
{
	/// <summary>
	/// Starts every particle emitter of this object and below it.
	/// </summary>
	public void StartEmit()
	{
		foreach (ParticleEmitter emitter in GetComponentsInChildren<ParticleEmitter>())
		{
			emitter.emit = true;
		}
	}
}
