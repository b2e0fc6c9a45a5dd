using UnityEngine;

public class HP_line : MonoBehaviour
{
	public void set_allhp()
	{
	}
}
