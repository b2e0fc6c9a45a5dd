using UnityEngine;

/// <summary>
/// Plays the sound of an achievement being claimed, at a third of the sound setting.
/// </summary>
public class sound_tasksachieves : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;

	public void Play_AchievemenCompleteSound()
	{
		source.clip = clip;
		source.volume = STATIC_ATTR.sound * 0.33f;
		source.Play();
	}
}
