using UnityEngine;
using UnityEngine.UI;

public class HP_line : MonoBehaviour
{
	public Image bar;
	public Text hp_text;

	public void set_allhp()
	{
	}
}
