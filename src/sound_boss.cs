using UnityEngine;

public class sound_boss : MonoBehaviour
{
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
