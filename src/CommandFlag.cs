/*
 * Script command tagged "flag" that sets a small or big flag in FlagManager to the boolean in
 * "value".
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Command flag.
/// flag コマンド
/// </summary>
public class CommandFlag : ICommand
{
    public string Tag
    {
        get {
            return "flag";
        }
    }

    public void Command(Dictionary<string,string> command)
    {
        Debug.Log ( "<color=red>CommandFlag</color>" ); 

        string type = command [ "type" ];
        string key = command [ "key" ];
        string value = command [ "value" ];

        // Convert.ToBoolean takes "true" or "false" in any letter case, returns false for null,
        // and throws FormatException for other text.
        bool val = System.Convert.ToBoolean( value );

        // Any type other than "small" or "big" is ignored without error.
        switch( type )
        {
            case "small":
                SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(key, val);
                break;
            case "big":
                SingletonMonoBehaviour<FlagManager>.Instance.SetBigFlag(key, val);
                break;
        }
    }
}
