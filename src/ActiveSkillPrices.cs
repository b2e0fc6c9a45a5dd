public static class ActiveSkillPrices
{
	public static void fill_skillbaseprices()
	{
	}
}
