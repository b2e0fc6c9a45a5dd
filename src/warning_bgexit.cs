using UnityEngine;

/// <summary>
/// On WarningBG: exit closes each warning panel under it (before_boss, leaving_boss, another_try,
/// noheartsleft) and the background itself.
/// </summary>
public class warning_bgexit : MonoBehaviour
{
	public void exit()
	{
		for (int i = 0; i < transform.childCount; i++)
			transform.GetChild(i).gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
}
