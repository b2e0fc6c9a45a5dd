using UnityEngine;

public class dropgem : MonoBehaviour
{
	public Transform trans;
}
