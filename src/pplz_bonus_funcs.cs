using UnityEngine;

public class pplz_bonus_funcs : MonoBehaviour
{
	public void X_it()
	{
	}
}
