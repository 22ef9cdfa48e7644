using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Starts the player as a user does, types the commands into it and keeps what it printed. Each run
/// has its own save folder unless one is handed on.
/// </summary>
public sealed class PlayerRun
{
	public string DataDir { get; }
	public string Output { get; private set; } = "";

	public PlayerRun(string dataDir = null)
	{
		DataDir = dataDir ?? Directory.CreateTempSubdirectory("game-test").FullName;
	}

	public string SavePath { get { return Path.Combine(DataDir, "SaveData.dat"); } }

	/// <summary>A run whose save folder holds that save.</summary>
	public static PlayerRun From(SaveData data)
	{
		var run = new PlayerRun();
		SaveFile.Write(run.SavePath, data);
		return run;
	}

	/// <summary>Runs the player with the arguments and commands, one a line, and returns its output.</summary>
	public string Play(string args, params string[] commands)
	{
		var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll") + " " + args)
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
			UseShellExecute = false,
		};
		info.Environment["GAME_DATA_DIR"] = DataDir;
		using (var process = Process.Start(info))
		{
			process.ErrorDataReceived += (s, e) => { };
			process.BeginErrorReadLine();
			var reading = process.StandardOutput.ReadToEndAsync();
			foreach (var command in commands) process.StandardInput.WriteLine(command);
			process.StandardInput.Close();
			if (!process.WaitForExit(120000))
			{
				process.Kill();
				throw new TimeoutException("the player did not finish: " + string.Join("; ", commands));
			}
			Output = reading.Result;
		}
		return Output;
	}
}

public static class Output
{
	/// <summary>
	/// A click on nothing: the player answers "no mark" and does nothing else, so a test puts it
	/// before a look to read that look apart from the rest.
	/// </summary>
	public const string Mark = "click mark";

	/// <summary>Skips the novel a run starts in, as a user does.</summary>
	public static readonly string[] SkipNovel = { "wait 2", "longpress MainText", "click NovelSkipDialogYes", "wait 3" };

	public static string[] Lines(this string output) { return output.Replace("\r", "").Split('\n'); }

	/// <summary>What was printed between the marks: element 1 is what followed the first.</summary>
	public static string[] Looks(this string output) { return output.Replace("\r", "").Split("no mark\n"); }
}
