using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new game: the statics of the game and of the engine stand-in go back to
/// their starting values, and PlayerPrefs is a new, empty file, deleted when the test ends.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly string prefs = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".json");

	protected GameTest()
	{
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		foreach (Assembly assembly in new[] { typeof(UnityEngine.Object).Assembly, typeof(spawner).Assembly })
			foreach (Type type in assembly.GetTypes())
			{
				if (type.ContainsGenericParameters) continue;
				// A static without an initializer keeps its value through the initializer: clear it first.
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!field.IsLiteral && !field.IsInitOnly)
						field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				if (type.TypeInitializer != null)
				{
					// The runtime runs a type initializer once; a method that calls it runs it again.
					DynamicMethod reset = new DynamicMethod("reset", null, Type.EmptyTypes, type.Module, true);
					ILGenerator il = reset.GetILGenerator();
					il.Emit(OpCodes.Call, type.TypeInitializer);
					il.Emit(OpCodes.Ret);
					((Action)reset.CreateDelegate(typeof(Action)))();
				}
			}
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>Runs the example's commands, as a player types them, and returns what they print.</summary>
	protected static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Host.Run));
	}
}
