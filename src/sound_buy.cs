using UnityEngine;

public class sound_buy : MonoBehaviour
{
	public AudioSource source;
	public AudioClip buy_clip;
	public AudioClip boom_clip;

	public void Play_BuySound()
	{
	}

	public void Play_BOOMSound()
	{
	}
}
