using UnityEngine;

public class timeline : MonoBehaviour
{
	public float time;

	public void new_timeline()
	{
	}
}
