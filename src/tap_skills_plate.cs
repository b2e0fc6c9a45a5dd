using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// The tap gun. Its level sets the damage of a tap: level n hits for n.
/// </summary>
public class tap_skills_plate : MonoBehaviour
{
	/// <summary>
	/// Level 1 until a loaded save sets it.
	/// </summary>
	public int skill_level = 1;
	public double baseprice = 10;
	public Text current_skillbonus_text;

	/// <summary>
	/// The damage follows the level every frame, and the text is only reassigned when it changes.
	/// </summary>
	void Update()
	{
		if (STATIC_ATTR.click_damage != skill_level)
			STATIC_ATTR.click_damage = skill_level;
		if (current_skillbonus_text.text != STATIC_ATTR.double_to_string(STATIC_ATTR.click_damage) + " DPS")
			current_skillbonus_text.text = STATIC_ATTR.double_to_string(STATIC_ATTR.click_damage) + " DPS";
	}
}
