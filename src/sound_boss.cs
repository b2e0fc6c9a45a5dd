using UnityEngine;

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
	}

	public void play_NotBossKilled()
	{
	}

	public void play_StartBossFight()
	{
	}

	public void play_WinBossNextLvl()
	{
	}
}
