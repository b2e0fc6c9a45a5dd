using UnityEngine;

public class sound_skillused : MonoBehaviour
{
	public AudioSource source;
	public AudioClip clip;

	public void Play_SkillUsedSound()
	{
	}
}
