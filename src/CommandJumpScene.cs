/*
 * Script command tagged "jump" that hands a scene jump to ScenarioManager, optionally clearing the
 * saved Unity scene name first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command jump scene.
/// jumpSceneコマンド
/// </summary>
public class CommandJumpScene : ICommand
{
    public string Tag
    {
        get {
            return "jump";
        }
    }

    public void Command( Dictionary<string,string> command)
    {
        string next = command [ "next" ];
        string time = command [ "time" ];
        string clearUSN = command [ "clearUSN" ];
        string noFadeString = command [ "noFade" ];//noFade属性がついていたら、フェード挟まない

        // When clearUSN is "true", the saved scene name is emptied before the jump starts.
        bool clear = System.Convert.ToBoolean( clearUSN );

        if ( clear )
        {
            SingletonMonoBehaviour<SaveLoadManager>.Instance.data.unitySceneName = string.Empty;
        }

        bool noFade = System.Convert.ToBoolean(noFadeString);
        // Time is parsed with InvariantCulture; a noFade of true makes ScenarioManager skip the
        // fade.
        SingletonMonoBehaviour<ScenarioManager>.Instance.JumpScene ( next, float.Parse( time, System.Globalization.CultureInfo.InvariantCulture ), noFade );
    }
}
