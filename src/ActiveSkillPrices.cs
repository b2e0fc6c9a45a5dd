/// <summary>
/// Base prices of the ten active skills, in the order of their STATIC_ATTR levels, from rain of
/// blades to rain of gold.
/// </summary>
public static class ActiveSkillPrices
{
	public static double[] skillbaseprices = new double[10];

	/// <summary>
	/// Each skill costs ten times the one before it: 1000 for the first, 1e12 for the last.
	/// </summary>
	public static void fill_skillbaseprices()
	{
		for (int i = 0; i < 10; i++)
			skillbaseprices[i] = 1000 * System.Math.Pow(10, i);
	}
}
