using UnityEngine;

public class pplz : MonoBehaviour
{
	public float animate_timer;

	public void ligthning_on_soldier_with_number(int soldier_number)
	{
	}
}
