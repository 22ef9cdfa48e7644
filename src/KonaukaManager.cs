/*
 * Lets spoken input summon and dismiss the "konauka" member, which takes the place of an origami
 * item in the inventory while it is out. Default phrase lists are read once from the Resources
 * JSON "Data/konaukaDefault" into a dictionary keyed by id. Custom call and return words are
 * stored as FlagManager keywords, where an empty string means default mode. Two input fields show
 * the current words, and clearing a field or pressing reset brings back the first default phrase.
 * HatugenFunc does nothing until the memo flag is set; it then checks IS_KONAUKA_ON to decide
 * between testing for the return word or the call word, and summoning also needs the weather,
 * ready and genki flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Lanvavan;
using UnityEngine;
using UnityEngine.UI;

public class KonaukaManager : SingletonMonoBehaviour<KonaukaManager>
{
    /// <summary>
    /// Default phrase lists by id, filled once in InitData; a repeated id in the JSON overwrites
    /// the earlier entry.
    /// </summary>
    Dictionary<string,HatugenInfo> konaukaHatugenData;
    
    public InputField callInputField;
    public InputField returnInputField;
    public Button resetButton;
    
    [SerializeField]
    GameObject weakOrigamiObj;
    [SerializeField]
    GameObject origamiObj;

    /// <summary>
    /// Object names used as item IDs in ItemManager; they stay null when the objects are not
    /// assigned, and a null origamiName makes KonaukaCall and KonaukaReturn do nothing.
    /// </summary>
    string weakOrigamiName;
    string origamiName;

    private void Awake()
    {
        if (this != SingletonMonoBehaviour<KonaukaManager>.Instance)
        {
            Destroy(this);
            return;
        }

        // Loading in Awake means the dictionary exists before Start calls Init, which reads the
        // head phrases through SetCallDefault and SetReturnDefault.
        InitData();
    }

    private void InitData()
    {
        Debug.Log("KonaukaManager::InitData()");
        // Expects a JSON array of objects, each with an "id" string and a "value" array of
        // strings; a missing asset or another shape throws here or at the casts below.
        TextAsset asset = Resources.Load("Data/konaukaDefault") as TextAsset;
        var data = asset.text;
        IList jsonObj = (IList)Json.Deserialize(data);
        konaukaHatugenData = new Dictionary<string, HatugenInfo>();
        
        foreach (IDictionary act in jsonObj)
        {
            
            var act_name = (string) act["id"];
            var act_values = (IList) act["value"];
            var values = new List<string>();
            foreach (string act_value in act_values)
            {
                values.Add(act_value);
            }
            HatugenInfo info = new HatugenInfo(act_name,values.ToArray());
            konaukaHatugenData[act_name] = info;
        }

        // The text has already been copied into the dictionary, so the asset can be unloaded.
        Resources.UnloadAsset(asset);
    }

    // Use this for initialization
    void Start ()
    {
        Init();
    }
    
    /// <summary>
    /// Runs when editing ends in either field: an empty field falls back to the default phrase and
    /// clears the stored keyword, and any other text becomes the custom keyword.
    /// </summary>
    void CheckOnEndInput(InputField input)
    {
        if (input == callInputField)
        {
            if (string.IsNullOrEmpty(callInputField.text))
            {
                SetCallDefault();
            }
            else
            {
                SingletonMonoBehaviour<FlagManager>.Instance.SetKeyWord("KONAUKA_CALL_WORD",callInputField.text);
            }
        }
        else if(input == returnInputField) {
            if (string.IsNullOrEmpty(returnInputField.text))
            {
                SetReturnDefault();
            }
            else
            {
                SingletonMonoBehaviour<FlagManager>.Instance.SetKeyWord("KONAUKA_RETURN_WORD",returnInputField.text);
            }
        }
    }

    /// <summary>
    /// Wires the fields and the reset button, then fills each field from its stored keyword, or
    /// with the first default phrase when the keyword is empty.
    /// </summary>
    public void Init()
    {
        Debug.Log("<color=red>KonaukaManager::Init</color>");
        callInputField.onEndEdit.AddListener((string a) => { CheckOnEndInput(callInputField); });
        returnInputField.onEndEdit.AddListener((string a) => { CheckOnEndInput(returnInputField); });
        resetButton.onClick.AddListener(() => { OnClickResetButton(); });

        if (weakOrigamiObj != null)
        {
            weakOrigamiName = weakOrigamiObj.name;   
        }

        if (origamiObj != null)
        {
            origamiName = origamiObj.name;
        }
        
        // An empty keyword means default mode, where input is matched by prefix against the JSON
        // list instead of by equality with one custom word.
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_CALL_WORD") == String.Empty)
        {
            SetCallDefault();
        }
        else
        {
            callInputField.text = SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_CALL_WORD");
        }
        
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_RETURN_WORD") == String.Empty)
        {
            SetReturnDefault();
        }
        else
        {
            returnInputField.text = SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_RETURN_WORD");
        }
    }

    public void SetMemoOK()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("GET_KONAUKA_MEMO",true);
    }

    public bool IsMemoOK()
    {
        return  SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("GET_KONAUKA_MEMO");
    }
    public bool IsKonaukaOn()
    {
        return  SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("IS_KONAUKA_ON");
    }

    public void SetKonaukaGenkiOK()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("KONAUKA_GENKI_OK",true);
    }
    public void SetKonaukaGenkiNG()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("KONAUKA_GENKI_OK",false);
    }

    public bool CheckKonaukaGenki()
    {
        return SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("KONAUKA_GENKI_OK");
    }
    
    public void SetWeatherOK()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("WEATHER_OK",true);
    }
    public void SetWeatherNG()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("WEATHER_OK",false);
    }

    public bool CheckWeather()
    {
        return SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("WEATHER_OK");
    }
    

    public void SetReadyOK()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("KONAUKA_READY",true);
    }
    
    public void SetReadyNG()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("KONAUKA_READY",false);
    }

    public bool CheckReady()
    {
        return SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("KONAUKA_READY");
    }
    
    /// <summary>
    /// Returns true when input starts with any phrase listed under key; with a listed phrase "ab",
    /// input "abc" matches but "xab" does not. An unknown key gives false, and an empty listed
    /// phrase would match every input.
    /// </summary>
    bool CheckKonaukaDefault(string key,string input)
    {
        Debug.Log("KonaukaManager::CheckkonaukaDefault()");
        foreach (var act in konaukaHatugenData)
        {
            Debug.Log(act.Key + " " + act.Value);
            if (act.Key == key)
            {
                string[] lst = act.Value.values;
                foreach (string s in lst)
                {
                    Debug.Log(s);
                    if (input.StartsWith(s))
                    {
                        return true;
                    }
                }
            }
        }
        
        return false;
    }

    /// <summary>
    /// First phrase under key, shown in the field as the default; null for an unknown key, and an
    /// empty value list throws IndexOutOfRangeException.
    /// </summary>
    string GetHeadWordInKonaukaList(string key)
    {
        foreach (var act in konaukaHatugenData)
        {
            Debug.Log(act.Key + " " + act.Value);
            if (act.Key == key)
            {
                string[] lst = act.Value.values;
                return lst[0];
            }
        }

        return null;
    }

    public void OnClickResetButton()
    {
        SetCallDefault();
        SetReturnDefault();
    }

    /// <summary>
    /// Clearing the keyword to String.Empty switches calls back to default mode; the head phrase is
    /// only displayed in the field, not stored.
    /// </summary>
    void SetCallDefault()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetKeyWord("KONAUKA_CALL_WORD",String.Empty);
        callInputField.text = GetHeadWordInKonaukaList("CALL_KONAUKA");
    }

    void SetReturnDefault()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetKeyWord("KONAUKA_RETURN_WORD",String.Empty);
        returnInputField.text = GetHeadWordInKonaukaList("RETURN_KONAUKA");
    }

    /// <summary>
    /// Does nothing while already summoned or without an origami name; otherwise it trades the
    /// origami item for the konauka member and sets IS_KONAUKA_ON last.
    /// </summary>
    public void KonaukaCall()
    {
        
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("IS_KONAUKA_ON"))
        {
            // すでにコノウカがでている場合は
            return;
        }

        if (string.IsNullOrEmpty(origamiName))
        {
            // ベースになる折り紙がない場合は
            return;
        }
        SingletonMonoBehaviour<ItemManager>.Instance.RemoveIconById(origamiName);
        // コノウカメンバーを追加してフラグを変更して出現
        SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByID("konauka","",true);
        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_APPAIR");
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("konauka", 1f, -1);
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("IS_KONAUKA_ON",true);
    }
    
    public void KonaukaReturn()
    {
        if ( ! SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("IS_KONAUKA_ON"))
        {
            // すでにコノウカが消えている場合は
            return;
        }

        if (string.IsNullOrEmpty(origamiName))
        {
            // ベースになる折り紙がない場合は
            return;
        }
        // コノウカメンバーを削除して、折り紙を出現して、フラグを変更する
        SingletonMonoBehaviour<MemberManager>.Instance.RemoveIconById("konauka");
        // The genki flag picks which origami comes back: weakOrigamiName when it is false,
        // origamiName when it is true.
        if (!CheckKonaukaGenki())
        {
             SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage(weakOrigamiName, false);
        }
        else
        {
             SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage(origamiName, false);
        }
        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_RETURN_TO_ORIGAMI");
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag("IS_KONAUKA_ON",false);
    }

    // 発言されたら判定に移る
    public bool HatugenFunc(string arg)
    {
        Debug.Log("KonaukaManager::HatugenFunc()");
        if ( ! IsMemoOK() )
        {
            return false;
        }
        Debug.Log("KonaukaManager::メモあった()");
        // IS_KONAUKA_ON ならRETURNキーワードのチェック
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag("IS_KONAUKA_ON"))
        {
            // In default return mode, the call phrase is matched as its own mode says: by prefix
            // against the default list, or the whole custom call word.
            if(SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_RETURN_WORD") == String.Empty)
            {
                string callWord = SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_CALL_WORD");
                if (callWord == String.Empty ? CheckKonaukaDefault("CALL_KONAUKA", arg) : arg == callWord)
                {
                    // Saying the call phrase again while already summoned only replays the sound,
                    // and evaluation goes on to the return check.
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("konauka", 1f, -1);
                }
                // Default return phrases match by prefix, so a return phrase followed by extra
                // text still dismisses.
                if (CheckKonaukaDefault("RETURN_KONAUKA", arg))
                {
                    KonaukaReturn();
                    return true;
                }
            }
            else
            {
                // Custom words compare by whole-string, case-sensitive equality: with a custom
                // word "abc", neither "abc!" nor "ABC" matches.
                if (arg == SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_CALL_WORD"))
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("konauka", 1f, -1);
                }
                if (string.IsNullOrEmpty(SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_RETURN_WORD")))
                {
                    return false;
                }
                
                if (arg == SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_RETURN_WORD"))
                {
                    Debug.Log("KONAUKA_RETURN_WORD");
                    KonaukaReturn();
                    return true;
                }
            }
        }
        else
        {
            Debug.Log("KonaukaManager::蟲出てない()");
            // IS_KONAUKA_OFF ならCALLキーワードのチェック
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_CALL_WORD") == String.Empty)
            {
                if (CheckKonaukaDefault("CALL_KONAUKA", arg))
                {
                    // コノウカ召喚の条件をチェック
                    if (!CheckWeather())
                    {
                        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_ON_BAD_WEATHER");
                        return false;
                    }
                    if ( ! CheckReady())
                    {
                        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_NOT_READY");
                        return false;
                    }
                    if (!CheckKonaukaGenki())
                    {
                        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_WEAK");
                        return false;
                    }
                    KonaukaCall();
                    return true;
                }
            }
            else
            {
                // Same three checks as the default branch, reached only when arg equals the custom
                // call word exactly.
                if (arg == SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord("KONAUKA_CALL_WORD"))
                {
                    // コノウカ召喚の条件をチェック
                    if (!CheckWeather())
                    {
                        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_ON_BAD_WEATHER");
                        return false;
                    }
                    if ( ! CheckReady())
                    {
                        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_NOT_READY");
                        return false;
                    }
                    if (!CheckKonaukaGenki())
                    {
                        SingletonMonoBehaviour<ChatManager>.Instance.WithMessageChatMessage("KONAUKA_WEAK");
                        return false;
                    }
                    KonaukaCall();
                    return true;
                }
            }
        }
        return false;
    }
}
