public static class tasks
{
	public static void task_increase_value(int task, double amount)
	{
	}
}
