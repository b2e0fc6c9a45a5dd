public static class tap_skills
{
	public static void rain_of_gold_clicks()
	{
	}
}
