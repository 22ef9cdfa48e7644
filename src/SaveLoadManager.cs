/*
 * Keeps game state in one SaveData object and writes it with BinaryFormatter to a file under
 * Application.persistentDataPath. SaveData implements ISerializable: a constructor reads named
 * entries and GetObjectData writes them, so the key strings must match on both sides.
 * SaveLoadManager holds the live data that other managers edit and saves on quit, on pause and on
 * request. Before writing, it pulls the current scroll x and the chat queue from PlaceManager and
 * ChatManager when they exist. Load replaces data only on success, and its deserialization goes
 * through VersionDeserializationBinder, which maps type names to the running assembly and refuses
 * types outside a fixed set.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

[Serializable()]
public class SaveData : ISerializable {
  [HideInInspector]
  public int episodeCounter;

  [HideInInspector]
  public int cheatEyeCounter;
  
  [HideInInspector]
  public string unitySceneName;

  [HideInInspector]
  public string placeName;

  [HideInInspector]
  public string sceneName;

  [HideInInspector]
  public string localName;
  
  [HideInInspector]
  public Hashtable bigKeys = new Hashtable();
  [HideInInspector]
  public Hashtable keyWords = new Hashtable();
  [HideInInspector]
  public Hashtable smallKeys = new Hashtable();
  [HideInInspector]
  public Hashtable progRate = new Hashtable();
  [HideInInspector]
  public Hashtable counter = new Hashtable();
  [HideInInspector]
  public Hashtable slot = new Hashtable();
  [HideInInspector]
  public Hashtable animeKeys = new Hashtable();

  [HideInInspector]
  public float posX;

  [HideInInspector]
  public string[] chatStrings;

  [HideInInspector]
  public ChatState chatState;

  [HideInInspector]
  public Lanvavan.SimpleInfo kakudaiInfo;

  [HideInInspector]
  public string togglePanelName;

  [HideInInspector]
  public string playingBGM;
  
  [HideInInspector]
  public float bgmVolume;

  public SaveData() {
  }

  /// <summary>
  /// SerializationInfo.GetValue throws when a name is absent, so a file missing any of these
  /// entries fails the whole Load. animeKeys is stored under "state" and chatState under "chat".
  /// </summary>
  public SaveData(SerializationInfo info, StreamingContext ctxt) {
    this.unitySceneName = (String)info.GetValue("unitySceneName", typeof(String));
    this.placeName  = (String)info.GetValue("placeName", typeof(String));
    this.sceneName  = (String)info.GetValue("sceneName", typeof(String));
    this.localName  = (String)info.GetValue("localName", typeof(String));
    this.episodeCounter  = (int)info.GetValue("episodeCounter", typeof(int));
    this.bigKeys = (Hashtable)info.GetValue("bigKeys", typeof(Hashtable));
    this.cheatEyeCounter  = (int)info.GetValue("cheatEyeCounter", typeof(int));
    this.smallKeys = (Hashtable)info.GetValue("smallKeys", typeof(Hashtable));
    this.progRate  = (Hashtable)info.GetValue("progRate", typeof(Hashtable));
    this.counter  = (Hashtable)info.GetValue("counter", typeof(Hashtable));
    this.slot  = (Hashtable)info.GetValue("slot", typeof(Hashtable));
    this.animeKeys  = (Hashtable)info.GetValue("state", typeof(Hashtable));
    this.keyWords  = (Hashtable)info.GetValue("keyWords", typeof(Hashtable));
    this.posX  = (float)info.GetValue("posX", typeof(float));
    this.chatStrings = (string[])info.GetValue("chatStrings", typeof(string[]));
    this.chatState = (ChatState)info.GetValue("chat", typeof(ChatState));
    this.kakudaiInfo = (Lanvavan.SimpleInfo)info.GetValue("kakudaiInfo", typeof(Lanvavan.SimpleInfo));
    this.togglePanelName  = (String)info.GetValue("togglePanelName", typeof(String));
    this.playingBGM = (String)info.GetValue("playingBGM", typeof(String));
    this.bgmVolume = (float)info.GetValue("bgmVolume", typeof(float));
  }

  /// <summary>
  /// Writes the same twenty keys that the constructor reads.
  /// </summary>
  public void GetObjectData(SerializationInfo info, StreamingContext ctxt){
    info.AddValue("unitySceneName", this.unitySceneName);
    info.AddValue("placeName", this.placeName);
    info.AddValue("sceneName", this.sceneName);
    info.AddValue("localName", this.localName);
    info.AddValue("episodeCounter", this.episodeCounter);
    info.AddValue("bigKeys", this.bigKeys);
    info.AddValue("cheatEyeCounter", this.cheatEyeCounter);
    info.AddValue("smallKeys", this.smallKeys);
    info.AddValue("progRate", this.progRate);
    info.AddValue("counter", this.counter);
    info.AddValue("slot", this.slot);
    info.AddValue("state", this.animeKeys);
    info.AddValue("keyWords", this.keyWords);
    info.AddValue("posX", this.posX);
    info.AddValue("chatStrings", this.chatStrings);
    info.AddValue("chat", this.chatState);
    info.AddValue("kakudaiInfo", this.kakudaiInfo);
    info.AddValue("togglePanelName", this.togglePanelName);
    info.AddValue("playingBGM", this.playingBGM);
    info.AddValue("bgmVolume", this.bgmVolume);
  }
}

public class SaveLoadManager : SingletonMonoBehaviour<SaveLoadManager> {
  public string currentFilePath = "SaveData.dat";
  /// <summary>
  /// Load assigns a new instance, so a reference kept elsewhere would go stale; reach the state
  /// through SaveLoadManager.Instance.data.
  /// </summary>
  public SaveData data = new SaveData();
  
  public void Awake () {
    // Runs before the singleton check, so a duplicate sets it too.
    Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
    if(this != SaveLoadManager.Instance) {
      UnityEngine.Debug.Log("SaveLoadManager::Awake() Already exists Instance!!! Destroy this!!!!");
      Destroy(this);
      return;
    }
  }
  
	void Start () {
	}

  /// <summary>
  /// Resets per-playthrough fields but leaves episodeCounter, bigKeys and keyWords as they are.
  /// Cheat mode starts cheatEyeCounter at 99; otherwise it starts at 3.
  /// </summary>
  public void InitPlayingData () {
    data.unitySceneName = String.Empty;
    data.placeName = String.Empty;
    data.sceneName = String.Empty;
    data.localName = String.Empty;
    data.smallKeys = new Hashtable();
    data.progRate = new Hashtable();
    data.counter = new Hashtable();
    data.slot = new Hashtable();
    data.animeKeys = new Hashtable();
    data.posX = 0;
    data.chatStrings = null;
    data.chatState = null;
    data.kakudaiInfo = null;

    data.togglePanelName = String.Empty;

    data.playingBGM = String.Empty;
    data.bgmVolume = 1;

    if(GameManager.Instance.CHEAT_MODE) {
      data.cheatEyeCounter = 99;
    } else {
      data.cheatEyeCounter = 3;
    }
  }

  // First Time
  public void FirstTime () {
    // The counter starts at 1 and is written to disk at once.
    data.episodeCounter = 1;
    Save();
  }

  //アプリケーション終了時に呼ばれる
  void OnApplicationQuit () {
    UnityEngine.Debug.Log("OnApplicationQuit()");
    Save();
  }

  //アプリケーションが中断されたときに呼ばれる
  void OnApplicationPause () {
    UnityEngine.Debug.Log("OnApplicationPause()");
    Save();
  }

  public bool Save() {
    Dump();

    // PlaceManager が初期化してれば座標を取得してデータを格納する
    PlaceManager pm = (PlaceManager)FindObjectOfType(typeof(PlaceManager));
    // FindObjectOfType tests for a live manager first, so Instance isn't touched when none is in
    // the scene.
    if(pm) {
      data.posX = PlaceManager.Instance.GetPlaceContentXpos();
    }

    ChatManager cm = (ChatManager)FindObjectOfType(typeof(ChatManager));
    if(cm) {
      data.chatStrings = ChatManager.Instance.chatQueue.GetArray();
    }

    // Returns whether the file write succeeded.
    return Save(currentFilePath);
  }

  /// <summary>
  /// FileMode.Create replaces any existing file. On an exception false is returned; the file is
  /// closed either way.
  /// </summary>
  public bool Save (string filePath){
    UnityEngine.Debug.Log("Save Path >> " + Application.persistentDataPath + "/" + filePath);

    Stream stream = null;
    try {
      stream = File.Open(Application.persistentDataPath + "/" + filePath, FileMode.Create);
      BinaryFormatter bf = new BinaryFormatter();
      bf.Binder = new VersionDeserializationBinder();
      bf.Serialize(stream, data);
      stream.Close();

      return true;

    } catch (Exception e) {
      UnityEngine.Debug.Log("SAVE FAILED!!!!!!");
      UnityEngine.Debug.Log(e);
      return false;
    } finally {
      if (stream != null) stream.Close();
    }
  }

  public bool Load () {
    UnityEngine.Debug.Log("--- Load ---");
    return Load(currentFilePath);
  }

  /// <summary>
  /// On failure the previous data is kept and false is returned; the file is closed either way, so
  /// the next Save can replace it.
  /// </summary>
  public bool Load(string filePath) {
    bool result;
    Stream stream = null;
    try {
      stream = File.Open(Application.persistentDataPath + "/" + filePath, FileMode.Open);
      BinaryFormatter bf = new BinaryFormatter();
      bf.Binder = new VersionDeserializationBinder();
      // The cast finishes before the assignment, so a failed read never touches data.
      data = (SaveData)bf.Deserialize(stream);

       stream.Close();

       result = true;

    } catch (Exception e) {
      UnityEngine.Debug.Log("Load FAILED!!!!!!");
      UnityEngine.Debug.Log(e);
      result = false;
    } finally {
      if (stream != null) stream.Close();
    }

    // ロードデータの確認
    Dump();
    return result;
  }

  /// <summary>
  /// セーブデータがすでにあるかどうかチェック
  /// あったら true       なかったら false
  /// </summary>
  public bool CheckFileExist() {
    UnityEngine.Debug.Log(Application.persistentDataPath + "/" + currentFilePath);
    if(System.IO.File.Exists(@Application.persistentDataPath + "/" + currentFilePath)) {
      return true;
    } else {
      UnityEngine.Debug.Log("セーブデータが存在しません");
      return false;
    }
  }

  /// <summary>
  //  セーブデータの中身をステータスバーに出力する
  /// </summary>
  public void Dump () {
    UnityEngine.Debug.Log(String.Empty);
    UnityEngine.Debug.Log("---------- Dump Start ----------------");
    UnityEngine.Debug.Log("unitySceneName > " + data.unitySceneName);
    UnityEngine.Debug.Log("placeName > " + data.placeName);
    UnityEngine.Debug.Log("sceneName > " + data.sceneName);
    UnityEngine.Debug.Log("localName > " + data.localName);
    UnityEngine.Debug.Log("slot > ");
    foreach (DictionaryEntry pair in data.slot) {
      UnityEngine.Debug.Log(" " + pair.Key + " >> " + pair.Value);
    }
    UnityEngine.Debug.Log("---------- Dump End ----------------");
    UnityEngine.Debug.Log(String.Empty);
  }
}

/// <summary>
/// Resolves the type name in this assembly first, so a name recorded under another assembly
/// identity still binds here, and only then tries the recorded assembly. An unresolved or
/// disallowed type throws, which makes Load fail.
/// </summary>
public sealed class VersionDeserializationBinder : SerializationBinder {
    public override Type BindToType(string assemblyName, string typeName){

      if ( !String.IsNullOrEmpty( assemblyName ) && !String.IsNullOrEmpty( typeName ) ){
        Type typeToDeserialize = null;
        string requestedAssemblyName = assemblyName;

        assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;

        // The following line of code returns the type.
        typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));
        if (typeToDeserialize == null) {
          typeToDeserialize = Type.GetType(String.Format("{0}, {1}", typeName, requestedAssemblyName));
        }

        if (typeToDeserialize == null || !IsAllowedType(typeToDeserialize)) {
          throw new SerializationException("Unexpected type in save data: " + typeName);
        }

        return typeToDeserialize;
      }

      // With either name empty, returning null leaves the binding to the formatter's default.
      return null;
    }

    /// <summary>
    /// string[] passes through its element type. List&lt;int&gt; passes when int passes and its
    /// generic definition sits in the same assembly as object within System.Collections.Generic.
    /// Hashtable passes by namespace. Any struct passes, whatever its assembly, but a class from
    /// another assembly returns false.
    /// </summary>
    private static bool IsAllowedType(Type type) {
      if (type.IsArray) {
        return IsAllowedType(type.GetElementType());
      }
      if (type.IsGenericType) {
        foreach (Type arg in type.GetGenericArguments()) {
          if (!IsAllowedType(arg)) {
            return false;
          }
        }
        type = type.GetGenericTypeDefinition();
      }
      if (type.Assembly == typeof(VersionDeserializationBinder).Assembly) {
        return true;
      }
      if (type.IsPrimitive || type.IsEnum || type.IsValueType || type == typeof(string) || type == typeof(object)) {
        return true;
      }
      if (type.Assembly == typeof(object).Assembly) {
        return type.Namespace == "System.Collections" || type.Namespace == "System.Collections.Generic";
      }
      return false;
    }
}
