using UnityEngine;

public class sound_buy : MonoBehaviour
{
	public void Play_BuySound()
	{
	}
	public void Play_BOOMSound()
	{
	}
}
