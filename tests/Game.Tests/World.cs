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
		Clear();
		string name = "Test" + ++scenes;
		Engine.Register(name, build);
		UnityEngine.SceneManagement.SceneManager.LoadScene(name);
		Engine.Frame();
	}

	/// <summary>
	/// Destroys every object, those kept across scene loads too, so a test starts in a world with no
	/// managers left by the one before.
	/// </summary>
	public static void Clear()
	{
		foreach (var go in Engine.Roots()) UnityEngine.Object.Destroy(go);
		Engine.Frame();
	}

	/// <summary>Loads a scene the player builds, in a world of its own with its own save folder.</summary>
	public static void Play(string scene)
	{
		Clear();
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", System.IO.Directory.CreateTempSubdirectory("game-test").FullName);
		Scenes.Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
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
