using UnityEngine;
using UnityEngine.UI;

public class NameGenerator : MonoBehaviour
{
	public Text name_text;

	public void set_new_name()
	{
	}
}
