using UnityEngine;
/// <summary>
/// On the mercenaries' panel, found by its tag "whitefromskills".
/// </summary>
public class pplz_bonus_funcs : MonoBehaviour
{
	/// <summary>
	/// Closes the panel this is on.
	/// </summary>
	public void X_it()
	{
		gameObject.SetActive(false);
	}
}
