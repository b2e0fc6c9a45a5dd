using UnityEngine;

/// <summary>
/// The fight's sounds: a boss lost, started and beaten, and an ordinary monster's death.
/// </summary>
public class sound_boss : MonoBehaviour
{
	public AudioSource source;
	public AudioClip lose_clip;
	public AudioClip startfight_clip;
	public AudioClip win_clip;
	/// <summary>
	/// Death sounds by STATIC_ATTR.monsterdeath_sound_category: other, glass, organic, robot.
	/// </summary>
	public AudioClip[] death_clips;

	public void play_LoseBoss()
	{
		play(lose_clip);
	}

	public void play_NotBossKilled()
	{
		play(death_clips[STATIC_ATTR.monsterdeath_sound_category]);
	}

	public void play_StartBossFight()
	{
		play(startfight_clip);
	}

	public void play_WinBossNextLvl()
	{
		play(win_clip);
	}

	void play(AudioClip clip)
	{
		source.clip = clip;
		source.volume = STATIC_ATTR.sound * 0.33f;
		source.Play();
	}
}
