using UnityEngine;

/// <summary>
/// The monster growls when hit, at most once a second, in its STATIC_ATTR.monstergrowl_sound_category.
/// </summary>
public class monster_growl : MonoBehaviour
{
	public AudioSource source;
	public AudioClip[] growl_clips;
	float last_growl_time = -1f;

	public void playmonstergrowlsound()
	{
		if (last_growl_time >= 0 && Time.time - last_growl_time < 1f) return;
		last_growl_time = Time.time;
		source.clip = growl_clips[STATIC_ATTR.monstergrowl_sound_category];
		source.volume = STATIC_ATTR.sound * 0.33f;
		source.Play();
	}
}
