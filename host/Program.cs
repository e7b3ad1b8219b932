using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
	/// <summary>
	/// The start: registers the game's scenes, loads scene 0, runs frames and reads a player's
	/// commands from standard input, one a line, until quit or the end of input.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS")))
				Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(AppContext.BaseDirectory, "playerprefs.txt"));
			Scenes.Start();
			string line;
			while (!EngineHost.quitRequested && (line = Console.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				try
				{
					Console.WriteLine("> " + line);
					Commands.Run(line);
				}
				catch (Exception e)
				{
					Console.WriteLine("error: " + (e is TargetInvocationException ? e.InnerException : e).Message);
				}
			}
			if (!EngineHost.quitRequested)
				Application.Quit();
			return 0;
		}
	}
}
