using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that run the game's classes in this process share the engine's one world, so they run one
/// at a time; each loads a scene of its own, which unloads the one before.
/// </summary>
[CollectionDefinition("world", DisableParallelization = true)]
public class WorldCollection { }

public static class World
{
	static int scenes;

	/// <summary>Builds a scene with the objects the build makes, loads it and runs its first frame.</summary>
	public static void Load(Action build)
	{
		string name = "Test" + ++scenes;
		Engine.Register(name, build);
		UnityEngine.SceneManagement.SceneManager.LoadScene(name);
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		for (float t = 0f; t < seconds; t += Engine.FrameTime) Engine.Frame();
	}

	/// <summary>An object holding the save data and the flags, as every scene has.</summary>
	public static GameObject Managers()
	{
		var go = new GameObject("Managers");
		go.AddComponent<SaveLoadManager>();
		go.AddComponent<FlagManager>();
		go.AddComponent<GameManager>();
		return go;
	}
}
