using UnityEngine;

public class tap_dmg_shower : MonoBehaviour
{
	public void generate_damage_text(double damage)
	{
	}

	public void generate_crit_damage_text(double damage)
	{
	}
}
