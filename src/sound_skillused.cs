using UnityEngine;

public class sound_skillused : MonoBehaviour
{
	public void Play_SkillUsedSound()
	{
	}
}
