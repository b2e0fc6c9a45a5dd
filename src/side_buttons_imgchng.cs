using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A side button shows its active sprite while its panel is open (active_flag 1) and its normal
/// sprite otherwise.
/// </summary>
public class side_buttons_imgchng : MonoBehaviour
{
	public int active_flag;
	public Sprite normal_sprite;
	public Sprite active_sprite;
	Image img;

	void Awake()
	{
		img = GetComponent<Image>();
	}

	void Update()
	{
		Sprite wanted = active_flag == 1 ? active_sprite : normal_sprite;
		if (img.sprite != wanted) img.sprite = wanted;
	}
}
