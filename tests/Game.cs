using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the player on a clean save and runs its commands, keeping what they print.</summary>
static class Game
{
	static readonly StringWriter output = new StringWriter();

	public static string Start(params string[] args)
	{
		PlayerPrefs.DeleteAll();
		Console.SetOut(output);
		output.GetStringBuilder().Clear();
		Program.Start(args);
		return output.ToString();
	}

	public static string Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (var command in commands)
			Program.Do(command);
		return output.ToString();
	}

	/// <summary>As a player gets there: play, the free black car, Level1.</summary>
	public static string ToLevel(params string[] args)
	{
		Start(args);
		return Run("click play", "click select", "click Level1");
	}

	public static List<string> Watch(Func<string> read)
	{
		var probe = new GameObject("probe").AddComponent<Probe>();
		probe.read = read;
		return probe.seen;
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}
}

/// <summary>Reads something each frame, after the scripts made before it.</summary>
class Probe : MonoBehaviour
{
	public Func<string> read;
	public List<string> seen = new List<string>();

	void Update()
	{
		seen.Add(read());
	}
}
