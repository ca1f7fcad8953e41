using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

/// <summary>Starts the game as Scene.Main does, on a prefs file of the test's own, and drives the console.</summary>
static class Game
{
	/// <summary>A first start: the prefs file does not exist yet.</summary>
	public static AllRefrence Start()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		return Restart(prefs);
	}

	/// <summary>A start on the prefs a previous run left.</summary>
	public static AllRefrence Restart(string prefs)
	{
		Environment.SetEnvironmentVariable("GAME_PREFS", prefs);
		Scene.Start();
		return GameObject.Find("Allref").GetComponent<AllRefrence>();
	}

	/// <summary>From the home screen into a round: a difficulty, then a character.</summary>
	public static AllRefrence Round(string difficulty = "Hard", int seed = 1)
	{
		UnityEngine.Random.seed = seed;
		AllRefrence all = Start();
		Do("tap Play", "tap " + difficulty, "tap Button1");
		return all;
	}

	/// <summary>Puts a block of the level's kind on a cell, as Stage does.</summary>
	public static GameObject Block(AllRefrence all, int i, int j, int code)
	{
		RandomLevel level = all.ScriptOfRandomLevel;
		GameObject template = code == 2 ? level.Cone : code == 3 ? level.House : code == 4 ? level.wall : code == 5 ? level.brick : level.stone;
		GameObject block = (GameObject)UnityEngine.Object.Instantiate(template, level.matrixposition[i, j], Quaternion.identity);
		block.SetActive(true);
		level.matrix[i, j] = code;
		level.matrixGO[i, j] = block;
		return block;
	}

	public static string PrefsFile
	{
		get { return Environment.GetEnvironmentVariable("GAME_PREFS"); }
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			EngineConsole.Execute(command);
		}
	}

	public static Vector3 CameraAt
	{
		get { return Camera.main.transform.position; }
	}

	public static bool CameraIs(float x, float y)
	{
		return CameraAt == new Vector3(x, y, -10f);
	}

	public static int PrintedCount(string line)
	{
		return Engine.Printed.Count(p => p == line);
	}

	public static GameObject Find(string name)
	{
		return Engine.Objects.First(go => go.name == name);
	}
}
