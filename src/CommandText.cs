/*
 * Script command tagged "text" that passes its text to TextControllManager as the next line to
 * type out; the line shown before it goes to the backlog.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command text.
/// text コマンド
/// </summary>
public class CommandText : ICommand
{
    public string Tag
    {
        get {
            return "text";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        string text = command ["text"];

        SingletonMonoBehaviour<TextControllManager>.Instance.SetNextLine ( text );
    }
}
