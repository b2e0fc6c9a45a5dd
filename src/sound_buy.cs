using UnityEngine;

/// <summary>
/// Plays the shop's sounds at a third of the sound setting, as the other sound players do.
/// </summary>
public class sound_buy : MonoBehaviour
{
	public AudioSource source;
	public AudioClip buy_clip;
	public AudioClip boom_clip;

	public void Play_BuySound()
	{
		play(buy_clip);
	}

	public void Play_BOOMSound()
	{
		play(boom_clip);
	}

	void play(AudioClip clip)
	{
		source.clip = clip;
		source.volume = STATIC_ATTR.sound * 0.33f;
		source.Play();
	}
}
