/*
 * Loads place and message texts from a JSON resource into a dictionary keyed by message id, then
 * shows them on one Text element. The shown text stays fully visible for three seconds, then fades
 * out over one second. After that, its object is deactivated. Init must finish, after the UICanvas
 * scene loads, before any lookups can succeed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using MiniJSON;
using System.Linq;
using Lanvavan;

public class MessageManager : SingletonMonoBehaviour<MessageManager>
{

  [SerializeField]
  private Text textForPlace;

  Dictionary<string, MessageInfo> messageData;

  // Use this for initialization
  public void Awake()
  {
    if (this != MessageManager.Instance)
    {
      Destroy(this);
      return;
    }
    StartCoroutine("Init");
  }

  IEnumerator Init()
  {
    while(!UnityEngine.SceneManagement.SceneManager.GetSceneByName("UICanvas").isLoaded){
      yield return null;
    }

    TextAsset textAsset = Resources.Load("Data" + SystemMessageManager.Instance.commonDataPath + "/messages") as TextAsset;
    string jsonText = textAsset.text;
    IList list = Json.Deserialize(jsonText) as IList;
    // A fresh dictionary is made before loading, so entries from an earlier load do not stay.
    clearInfo();
    foreach (IDictionary item in list)
    {
      var id = (string)item["id"];
      var mes = (string)item["message"];
      var mesUse = (string)item["messageUse"];
      var asobi = (IList)item["asobi"];

      Dictionary<string, string> _asobi = new Dictionary<string, string>();
      // Entries without an "asobi" list get an empty map. This lets AsobiText loop without a null
      // check.
      if (asobi != null)
      {
        foreach (IDictionary asobiData in asobi)
        {
          _asobi[(string)asobiData["name"]] = (string)asobiData["desc"];
        }
      }

      MessageInfo info = new MessageInfo(id, mes, mesUse, _asobi);
      messageData[id] = info;
    }

    Resources.UnloadAsset(textAsset);

  }

  public void clearInfo()
  {
    messageData = new Dictionary<string, MessageInfo>();
  }

  public MessageInfo GetInfo(string key)
  {
    Debug.Log("MessageManager::GetInfo>> " + key);

    // An unknown key is caught and returns null, unlike a plain indexer lookup.
    try
    {
      return messageData[key];
    }
    catch
    {
      Debug.Log("MessageManager::GetInfo >> NULL!!");
      return null;
    }
  }


  // Use this for initialization
  void Start()
  {
  }

  // Update is called once per frame
  void Update()
  {

  }

  public bool AsobiText(string id, string key)
  {

    Debug.Log("AsobiText > " + id + " " + key);
    MessageInfo info = GetInfo(key);
    if (info == null)
    {
      return false;
    }

    // Looks for an asobi entry whose name equals id, and shows its desc. It returns false if the
    // message key or the name is missing.
    foreach (var keyValuePair in info.asobi)
    {
      if (keyValuePair.Key == id)
      {

        ShowMessage(keyValuePair.Value);
        return true;
      }
    }
    return false;
  }

  public void ShowMessageWithKey(string key, bool isUse = false)
  {

    string mes;
    MessageInfo info = GetInfo(key);
    if (info == null)
    {
      // A missing key still goes through ShowMessage, so the text is blanked and the fade
      // restarts.
      mes = string.Empty;
    }
    else
    {
      if (isUse)
      {
        mes = info.messageUse;
      }
      else {
        mes = info.message;
      }
    }
    ShowMessage(mes);
  }

  public void ShowMessage(string mes, bool isUse = false)
  {
    textForPlace.text = mes;
    FadeOutMessageForPlace();
  }

  public void HideMessage()
  {
    textForPlace.text = string.Empty;
  }

  private void FadeOutMessageForPlace()
  {

    // Stops any fade already running, so a new message always gets the full three-second hold.
    iTween.Stop(textForPlace.gameObject, "value");

    textForPlace.color = new Color(255f, 255f, 255f, 1f);
    textForPlace.gameObject.SetActive(true);

    // Tweens a value from 1 to 0 over one second, starting after a three-second delay. Callbacks
    // are found by method name on this component's GameObject, so those two methods must keep
    // their names.
    iTween.ValueTo(textForPlace.gameObject,
      iTween.Hash("from", 1.0f,
        "to", 0.0f,
        "time", 1.0f,
        "delay", 3.0f,
        "onupdate", "SetValueForPlace",
        "onupdatetarget", gameObject,
        "oncomplete", "onCompleteFadeForPlace",
        "oncompletetarget", gameObject
      ));
  }

  private void SetValueForPlace(float alpha)
  {
    textForPlace.color = new Color(255f, 255f, 255f, alpha);
  }

  private void onCompleteFadeForPlace()
  {
    // Hides the text object once it has faded out. FadeOutMessageForPlace turns it back on.
    textForPlace.gameObject.SetActive(false);
  }
}
