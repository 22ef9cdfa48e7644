using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command se.
/// command se のプリロード
/// command のパースとテキストコントローラとの橋渡しだけ行うクラス
/// </summary>
public class CommandLoadSe : ICommand
{
    public string Tag
    {
        get {
            return "loadSe";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        string name = command ["name"];

        // Only preloads; playback needs a separate sound command with the same name.
        SingletonMonoBehaviour<SoundManager>.Instance.LoadSe( name, name );
    }
}
