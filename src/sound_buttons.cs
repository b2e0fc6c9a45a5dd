using UnityEngine;

/// <summary>
/// Plays a button's click, at a third of the sound setting.
/// </summary>
public class sound_buttons : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;

	public void play_AnyButtonClick()
	{
		source.clip = clip;
		source.volume = STATIC_ATTR.sound * 0.33f;
		source.Play();
	}
}
