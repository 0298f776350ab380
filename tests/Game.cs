using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player on a clean save and runs its commands, keeping what they print.</summary>
static class Game
{
	static readonly StringWriter output = new StringWriter();

	public static void Start(params string[] args)
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		Program.Start(args);
	}

	public static string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var command in commands)
			Program.Do(command);
		return output.ToString();
	}
}
