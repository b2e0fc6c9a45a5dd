using UnityEngine;

public class scale_gui : MonoBehaviour
{
	public static float skills_scale_factor = 1f;
}
