using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command bgm.
/// loadBgm BGM 音源のプリロード
/// command のパースとテキストコントローラとの橋渡しだけ行うクラス
/// </summary>
public class CommandLoadBgm : ICommand
{
    public string Tag
    {
        get {
            return "loadBgm";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        string name = command ["name"];

        // Only preloads; playback needs a separate bgm command with the same name.
        SingletonMonoBehaviour<SoundManager>.Instance.LoadBgm( name, name );
    }
}
