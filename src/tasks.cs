/// <summary>
/// The tasks' progress, by task number.
/// </summary>
public static class tasks
{
	static double[] progress = new double[14];

	public static void task_increase_value(int task, double amount)
	{
		progress[task] += amount;
	}
}
