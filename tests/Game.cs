using System;
using System.IO;
using Heyzap;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share static state, as the game does: each starts from cleared prefs and a freshly
/// loaded scene, and plays through the example's own commands.
/// </summary>
public static class Game
{
	public static void Fresh(int scene = 0, int robot = 1, int level = 0)
	{
		Console.SetError(TextWriter.Null);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Robot", robot);
		UHInfiniteLevelSelector.currentlevelvalue = level;
		HZIncentivizedAd.SetAvailableForTest(false);
		Time.timeScale = 1;
		Engine.errors.Clear();
		Host.Start();
		if (scene != 0)
		{
			Load(scene);
		}
	}

	/// <summary>
	/// Loads a scene and runs its first frame, so that its scripts have started.
	/// </summary>
	public static void Load(int scene)
	{
		Engine.LoadScene(scene);
		Engine.Step();
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public static string Do(params string[] lines)
	{
		var old = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			foreach (var line in lines)
			{
				Host.Execute(line);
			}
		}
		finally
		{
			Console.SetOut(old);
		}
		Assert.Empty(Engine.errors);
		return output.ToString();
	}

	public static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	public static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static string Text(string name)
	{
		return Find(name).GetComponent<Text>().text;
	}

	public static string Sprite(string name)
	{
		return Find(name).GetComponent<Image>().sprite.name;
	}
}
