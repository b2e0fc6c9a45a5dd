using UnityEngine;

public class sound_buttons : MonoBehaviour
{
	public void play_AnyButtonClick()
	{
	}
}
