using UnityEngine;

public class side_buttons_imgchng : MonoBehaviour
{
	public int active_flag;
}
