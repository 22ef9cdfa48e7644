/*
 * Reads and writes the play state held in SaveLoadManager.Instance.data, so every value set here
 * lives in that object and is saved or reset with it; the class keeps no state of its own. Each
 * kind of value has its own string-keyed collection (slots, anime states, small and big flags,
 * keywords, progress rates, counters), and chat state and background music use single fields.
 * Getters differ in what a missing or null entry yields: null, false, an empty string or zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FlagManager : SingletonMonoBehaviour<FlagManager> {

    public const string INIT = "INIT";
    public const string ONVIEW = "ONVIEW";

    /// <summary>
    /// Destroy(this) removes only this duplicate component, leaving its GameObject and the existing
    /// Instance in place.
    /// </summary>
    void Awake () {
        if (this != Instance){
            Debug.Log("FlagManager::Awake() Already exists Instance!!! Destroy this!!!!");
            Destroy(this);
            return;
        }
    }

	public void InitPlayData() {
        SaveLoadManager.Instance.InitPlayingData();
    }

    public void SetTogglePanelName(string value) {
        SaveLoadManager.Instance.data.togglePanelName = value;
    }

    public void SetSlotValue(string key, string value) {
        SaveLoadManager.Instance.data.slot[key] = value;
    }

    /// <summary>
    /// A missing key is logged and yields null; other exceptions, such as a non-string value
    /// failing the cast, are not caught.
    /// </summary>
    public string GetSlotValue(string key) {
        try{
            return (string)SaveLoadManager.Instance.data.slot[key];
        }catch(KeyNotFoundException) {
            Debug.Log("KeyNotFoundException!");
            return null;
        }
    }

    public void SetStateValue(string key, string value) {
        SaveLoadManager.Instance.data.animeKeys[key] = value;
    }

    public string GetStateValue(string key) {
        try{
            return (string)SaveLoadManager.Instance.data.animeKeys[key];
        }catch(KeyNotFoundException) {
            Debug.Log("KeyNotFoundException!");
            return null;
        }
    }

    public void SetSmallFlag(string key, bool value = false) {
        SaveLoadManager.Instance.data.smallKeys[key] = value;
    }

    /// <summary>
    /// A stored null reads as false; there is no catch here, so any exception from the lookup
    /// reaches the caller.
    /// </summary>
    public bool GetSmallFlag(string key) {
        bool isTrue = false;
        object smallValue = SaveLoadManager.Instance.data.smallKeys[key];
        if (smallValue != null) {
            isTrue = (bool)smallValue;
        }
        return isTrue;
    }

    public void SetBigFlag(string key, bool value = false) {
        Debug.Log(" SetBigFlag> > > " + key + " : " +  value);
        SaveLoadManager.Instance.data.bigKeys[key] = value;
    }

    /// <summary>
    /// Same null-to-false rule as GetSmallFlag, with the key and the result logged.
    /// </summary>
    public bool GetBigFlag(string key) {
        Debug.Log(" GetBigFlag> > > " + key);
        bool isTrue = false;
        object bigValue = SaveLoadManager.Instance.data.bigKeys[key];
        if (bigValue != null) {
            isTrue = (bool)bigValue;
        }
        Debug.Log(" GetBigFlag result > > > " + isTrue);
        return isTrue;
    }

    public void SetKeyWord(string key, string word) {
        SaveLoadManager.Instance.data.keyWords[key] = word;
    }

    /// <summary>
    /// Returns an empty string, never null, when the key is missing or holds null.
    /// </summary>
    public string GetKeyWord(string key) {
        Debug.Log("FlagManager::GetKeyWord >> " + key);
        string value = string.Empty;
        try{
            object keyWordValue = SaveLoadManager.Instance.data.keyWords[key];
            if (keyWordValue != null) {
                value = (string)keyWordValue;
            }
        }catch(KeyNotFoundException) {
            Debug.Log("KeyNotFoundException!");
        }
        return value;
    }

    public void SetProgRate(string key, int value) {
        SaveLoadManager.Instance.data.progRate[key] = value;
    }

    /// <summary>
    /// A missing key and a stored null both give 0.
    /// </summary>
    public int GetProgRate(string key) {
        int value = 0;
        try{
            object progRateValue = SaveLoadManager.Instance.data.progRate[key];
            if (progRateValue != null) {
                value = (int)progRateValue;
            }
            return value;
        }catch(KeyNotFoundException) {
            Debug.Log("KeyNotFoundException!");
        }
        return value;
    }

    public void SetChatState(ChatState state) {
        SaveLoadManager.Instance.data.chatState = state;
    }

    public ChatState GetChatState() {
        return SaveLoadManager.Instance.data.chatState;
    }

    public void SetPlayingBgm(string bgm) {
        SaveLoadManager.Instance.data.playingBGM = bgm;
    }

    public string GetPlayingBgm() {
        return SaveLoadManager.Instance.data.playingBGM;
    }

    public void SetPlayingBgmVolume(float vol) {
        SaveLoadManager.Instance.data.bgmVolume = vol;
    }

    public float GetPlayingBgmVolume() {
        return SaveLoadManager.Instance.data.bgmVolume;
    }

    public void SetCounter(string key, int value) {
        SaveLoadManager.Instance.data.counter[key] = value;
    }

    /// <summary>
    /// Any exception from the read, including a missing key or a non-int value, restarts the count
    /// at 0, so the first call for a new key stores and returns 1; a stored 4 becomes 5.
    /// </summary>
    public int IncrementCounter(string key) {
        int currentValue;
        try {
            currentValue = (int)SaveLoadManager.Instance.data.counter[key];
        } catch {
            currentValue = 0;
        }
        currentValue += 1;
        SaveLoadManager.Instance.data.counter[key] = currentValue;
        return currentValue;
    }
    
    /// <summary>
    /// Unlike IncrementCounter, a failed read also writes 0 back, so the key exists afterwards.
    /// </summary>
    public int GetCounter(string key) {
        try {
            return (int)SaveLoadManager.Instance.data.counter[key];
        } catch {
            SaveLoadManager.Instance.data.counter[key] = 0;
            return 0;
        }
    }
    
    public void ResetCounter(string key) {
        SaveLoadManager.Instance.data.counter[key] = 0;
    }
}
