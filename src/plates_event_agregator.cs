using UnityEngine;
/// <summary>
/// Works out what the plates show from the bonuses bought.
/// </summary>
public class plates_event_agregator : MonoBehaviour
{
	public static int saveflag;

	/// <summary>
	/// The mercenaries' damage changes without a purchase (hires, buffs, level), so the bonus is
	/// worked out again every frame.
	/// </summary>
	void Update()
	{
		ChangeNow();
	}

	/// <summary>
	/// Each tap adds tapgun_pplzdamage_bonus_percent percent of the mercenaries' damage.
	/// </summary>
	public static void ChangeNow()
	{
		STATIC_ATTR.tapgun_bonus_total = Mercenaries.allmercs_damage * STATIC_ATTR.tapgun_pplzdamage_bonus_percent / 100;
	}
}
