using UnityEngine;

/// <summary>
/// Plays one of its clips, by name, on its audio source at the music volume.
/// </summary>
public class AudioSequenceManager : MonoBehaviour
{
	public AudioClip[] Clips;

	public void Play(string name)
	{
		AudioSource source = GetComponent<AudioSource>();
		foreach (AudioClip clip in Clips)
		{
			if (clip.name == name)
			{
				source.clip = clip;
				source.volume = Master.MusicVolume;
				source.Play();
			}
		}
	}
}
