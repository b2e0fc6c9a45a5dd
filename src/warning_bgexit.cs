using UnityEngine;

public class warning_bgexit : MonoBehaviour
{
	public void exit()
	{
	}
}
