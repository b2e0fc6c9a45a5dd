using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new game: the statics of the game and of the engine stand-in go back to
/// their starting values, and PlayerPrefs is a new, empty file.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json"));
		foreach (Assembly assembly in new[] { typeof(UnityEngine.Object).Assembly, typeof(spawner).Assembly })
			foreach (Type type in assembly.GetTypes())
				if (type.TypeInitializer != null && !type.ContainsGenericParameters)
					type.TypeInitializer.Invoke(null, null);
	}
}
