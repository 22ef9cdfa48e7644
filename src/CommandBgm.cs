/*
 * Script command tagged "bgm" that starts the background music named in "name" at the level given
 * in "volume".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command bgm.
/// bgm コマンド
/// </summary>
public class CommandBgm : ICommand
{
    public string Tag
    {
        get {
            return "bgm";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        string name = command ["name"];
        string volume = command ["volume"];
        
        Debug.Log ("CommandBgm " + volume);

        // volume が設定されていなかった場合は 1.0 を入れる
        float vol = 0.0f;
        // A null, empty or non-numeric volume makes float.Parse throw, and the catch falls back to
        // full volume 1.0; InvariantCulture makes "0.5" parse the same in every locale.
        try {
            vol = float.Parse( volume, System.Globalization.CultureInfo.InvariantCulture );
        } catch {
            vol = 1.0f;
        }
        
        Debug.Log ("CommandBgm " + vol);

        SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm (name, vol, false );
    }
}
