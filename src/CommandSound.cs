/*
 * Script command tagged "sound" that plays a sound effect by name at the level given in "volume".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command sound.
/// command sound コマンド
/// </summary>
public class CommandSound : ICommand
{
    public string Tag
    {
        get {
            return "sound";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        string name = command ["name"];

        string volume = command ["volume"];

        // volume が設定されていなかった場合は 1.0 を入れる
        float vol = 0.0f;

        // Parse throws on null, empty or malformed text, so "abc" plays at 1.0 while "0.3" plays
        // at 0.3.
        try {
            vol = float.Parse( volume, System.Globalization.CultureInfo.InvariantCulture );
        }
        catch
        {
            vol = 1.0f;
        }

        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( name, vol, -1 );
    }
}
