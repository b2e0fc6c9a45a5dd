/*
 * UI button hooks that forward to SaveLoad; deleting the saves also quits the application.
 */
using UnityEngine;

public class SaveLoadButton : MonoBehaviour
{
	public void SaveTrigger()
	{
		SaveLoad.SaveGame();
	}

	public void LoadTrigger()
	{
		SaveLoad.LoadGame();
	}

	public void DeleteAllSavesTrigger()
	{
		SaveLoad.DeleteSave();
		Application.Quit();
	}
}
