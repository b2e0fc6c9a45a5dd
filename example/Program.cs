using System;
using UnityEngine;

/// <summary>
/// dotnet run --project example [scene]: loads the scene (main by default), then runs the commands
/// read from standard input, one a line, until quit, Application.Quit or the end of the input.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host.Start(args.Length > 0 ? args[0] : "main");
		string line;
		while (!Engine.hasQuit && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			string output = Host.Run(line);
			if (output.Length > 0) Console.WriteLine(output.TrimEnd());
		}
		Engine.Quit();
	}
}
