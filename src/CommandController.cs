using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Runs the pages of a novel script. In a page, a line "@tag key=value ..." is a command (a value
/// with spaces goes in double quotes) and any other line that is not empty is a text command. A
/// wait holds the rest of its page until TextProcess.
/// </summary>
public class CommandController : SingletonMonoBehaviour<CommandController>
{
	private readonly List<ICommand> m_commandList = new List<ICommand>
	{
		new CommandText(),
		new CommandUpdateImage(),
		new CommandBgm(),
		new CommandLoadBgm(),
		new CommandLoadSe(),
		new CommandSound(),
		new CommandWait(),
		new CommandFlag(),
		new CommandJumpScene(),
	};

	private static readonly Regex m_argPattern = new Regex("(\\w+)=(\"[^\"]*\"|\\S*)");

	/// <summary>
	/// Commands of the current page that a wait has held back.
	/// </summary>
	private Queue<KeyValuePair<ICommand, Dictionary<string, string>>> m_rest =
		new Queue<KeyValuePair<ICommand, Dictionary<string, string>>>();

	/// <summary>
	/// Runs the page's commands in order and stops after a wait.
	/// </summary>
	public void CommandProcess(string line)
	{
		m_rest = Parse(line);
		TextProcess();
	}

	/// <summary>
	/// Goes on with the rest of the page.
	/// </summary>
	public void TextProcess()
	{
		while (m_rest.Count > 0)
		{
			var command = m_rest.Dequeue();
			command.Key.Command(command.Value);
			if (command.Key is CommandWait) return;
		}
	}

	/// <summary>
	/// Lets the next page's commands prepare, such as an image to load.
	/// </summary>
	public void PreCommandProcess(string line)
	{
		foreach (var command in Parse(line))
		{
			var pre = command.Key as IPreCommand;
			if (pre != null) pre.PreCommand(command.Value);
		}
	}

	/// <summary>
	/// A tag no command has is logged and left out.
	/// </summary>
	private Queue<KeyValuePair<ICommand, Dictionary<string, string>>> Parse(string page)
	{
		var commands = new Queue<KeyValuePair<ICommand, Dictionary<string, string>>>();
		foreach (string raw in page.Split('\n'))
		{
			string line = raw.Trim();
			if (line.Length == 0) continue;

			string tag = "text";
			var args = new Dictionary<string, string>();
			if (line.StartsWith("@"))
			{
				int end = line.IndexOf(' ');
				tag = end < 0 ? line.Substring(1) : line.Substring(1, end - 1);
				foreach (Match m in m_argPattern.Matches(end < 0 ? string.Empty : line.Substring(end)))
				{
					args[m.Groups[1].Value] = m.Groups[2].Value.Trim('"');
				}
			}
			else
			{
				args["text"] = line;
			}

			ICommand command = m_commandList.Find(c => c.Tag == tag);
			if (command == null)
			{
				Debug.Log("CommandController: no command " + tag);
				continue;
			}
			commands.Enqueue(new KeyValuePair<ICommand, Dictionary<string, string>>(command, args));
		}
		return commands;
	}
}
