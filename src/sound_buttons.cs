using UnityEngine;

public class sound_buttons : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;

	public void play_AnyButtonClick()
	{
	}
}
