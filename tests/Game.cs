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
		// The game's static state as a fresh launch has it.
		GPButtonsMang.confirmation = GPButtonsMang.isfired = GPButtonsMang.ismissiled = GPButtonsMang.ismissiled1 = GPButtonsMang.isdownfire = false;
		raycastscript.Bulletshot = raycastscript.MissileHitcount = 0;
		raycastscript.islocked = raycastscript.fired = raycastscript.isbulletfired = false;
		raycastscript.isMissilefired = EnemyTranformation.isrobot = true;
		CarRayCastscript.Bulletshot1 = LevelMngr.totalbuildingdestroy = GameManager.input_choice = 0;
		CarRayCastscript.isbulletcountcompleted = false;
		new CnControls.SimpleJoystick().OnPointerUp(null);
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

	/// <summary>
	/// Starts a level of the gameplay scene with a robot, as the objective scene's OK does.
	/// </summary>
	public static void Play(int level, int robot = 1)
	{
		Fresh(4, robot, level - 1);
	}

	public static Vector3 At(string name)
	{
		return Find(name).transform.position;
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
