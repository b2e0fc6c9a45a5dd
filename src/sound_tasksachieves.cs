using UnityEngine;

public class sound_tasksachieves : MonoBehaviour
{
	public void Play_AchievemenCompleteSound()
	{
	}
}
