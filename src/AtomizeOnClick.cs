using UnityEngine;

public class AtomizeOnClick : MonoBehaviour
{
	public void kill_animation()
	{
	}
}
