using UnityEngine;
using UnityEngine.UI;

public class timeline : MonoBehaviour
{
	public float time;
	public Text time_text;

	public void new_timeline()
	{
	}
}
