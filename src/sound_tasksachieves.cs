using UnityEngine;

public class sound_tasksachieves : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;

	public void Play_AchievemenCompleteSound()
	{
	}
}
