using UnityEngine;

/// <summary>
/// Sizes the skills for the screen: the skill buttons keep their share of the screen's width, so
/// their circles' radius in the world grows with the aspect. 1 at 9:16; for example, 3:4 gives 1.33.
/// </summary>
public class scale_gui : MonoBehaviour
{
	public static float skills_scale_factor = 1f;

	void Awake()
	{
		skills_scale_factor = ((float)Screen.width / Screen.height) / (9f / 16f);
	}
}
