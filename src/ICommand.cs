using System.Collections.Generic;

/// <summary>
/// A novel script command: CommandController runs it for each line "@Tag key=value ..." of a page.
/// </summary>
public interface ICommand
{
	string Tag { get; }

	void Command(Dictionary<string, string> command);
}

/// <summary>
/// A command that also prepares itself while the page before it is still showing.
/// </summary>
public interface IPreCommand
{
	void PreCommand(Dictionary<string, string> command);
}
