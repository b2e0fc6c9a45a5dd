using System;

/// <summary>
/// The level tables. Values past double's range are 1.7976E307, as the spawner caps them.
/// </summary>
public static class AllPossibleStaticShit
{
	const double max_value = 1.7976E307;

	/// <summary>
	/// The table that spawner.set_monster_hp turns into the same HP as spawner.count_monster_hp:
	/// set_monster_hp takes a tenth for an ordinary level, so an ordinary level holds ten times
	/// the monster's HP, and a boss level (×10 HP) holds it as it is, before the sunstone factor.
	/// Until level 140 HP grows 1.6× per level plus 10 per level, then 1.15× per level.
	/// </summary>
	public static double get_monsterhp_value(int level)
	{
		double hp = (10 * Math.Pow(1.6f, Math.Min(level - 1, 139)) + Math.Min(level - 1, 139) * 10) * Math.Pow(1.15f, Math.Max(0, level - 140));
		double value = level % 5 == 0 ? Math.Ceiling(hp * 10) : Math.Ceiling(hp) * 10;
		return value < max_value ? value : max_value;
	}

	/// <summary>
	/// A tenth of the HP table: REWARD takes a tenth again for an ordinary level, so a monster pays
	/// about a tenth of its HP.
	/// </summary>
	public static double new_get_rewardonlevel_value(int level)
	{
		return get_monsterhp_value(level) / 10;
	}

	/// <summary>
	/// k = form × 17 + mercenary: mercenary 0 in form 0 costs 10, each next mercenary 5 times more
	/// and each next form 1000 times more.
	/// </summary>
	public static double get_mercbaseprice_value(int k)
	{
		double price = 10 * Math.Pow(5, k % 17) * Math.Pow(1000, k / 17);
		return price < max_value ? price : max_value;
	}

	/// <summary>
	/// In step with the price: a tenth of it per second.
	/// </summary>
	public static double get_mercbasedamage_value(int k)
	{
		return get_mercbaseprice_value(k) / 10;
	}
}
