using UnityEngine;

public class plates_event_agregator : MonoBehaviour
{
	public static int saveflag;

	public static void ChangeNow()
	{
	}
}
