using UnityEngine;

public class monster_growl : MonoBehaviour
{
	public void playmonstergrowlsound()
	{
	}
}
