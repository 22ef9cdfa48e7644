/*
 * Script command tagged "wait" that parses a time in seconds with InvariantCulture and asks
 * ScenarioManager to pause for that long; taps, flicks and text typing are ignored during the
 * pause.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Command wait.
/// wait コマンド
/// </summary>
public class CommandWait : ICommand
{
    public string Tag
    {
        get {
            return "wait";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        string time = command ["time"];
        float time_f = float.Parse (time, System.Globalization.CultureInfo.InvariantCulture);
        SingletonMonoBehaviour<ScenarioManager>.Instance.Wait (time_f);
    }
}
