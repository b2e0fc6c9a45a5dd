using UnityEngine;

/// <summary>
/// Plays the sound of a tap skill being used, at a third of the sound setting.
/// </summary>
public class sound_skillused : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;

	public void Play_SkillUsedSound()
	{
		source.clip = clip;
		source.volume = STATIC_ATTR.sound * 0.33f;
		source.Play();
	}
}
