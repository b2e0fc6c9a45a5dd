public static class AllPossibleStaticShit
{
	public static double get_monsterhp_value(int level)
	{
		return 0;
	}

	public static double new_get_rewardonlevel_value(int level)
	{
		return 0;
	}

	public static double get_mercbaseprice_value(int k)
	{
		return 0;
	}

	public static double get_mercbasedamage_value(int k)
	{
		return 0;
	}
}
