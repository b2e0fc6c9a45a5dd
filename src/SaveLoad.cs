public static class SaveLoad
{
	public static void SaveGame()
	{
	}

	public static void LoadGame()
	{
	}

	public static void DeleteSave()
	{
	}
}
