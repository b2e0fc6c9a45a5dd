using UnityEngine;

public class monster_growl : MonoBehaviour
{
	public AudioSource source;
	/// <summary>
	/// Growls by STATIC_ATTR.monstergrowl_sound_category.
	/// </summary>
	public AudioClip[] growl_clips;

	public void playmonstergrowlsound()
	{
	}
}
