/*
 * Keeps the party of up to five members shown as face icons in the member panel's slots, filling
 * slots from the left and closing gaps when a member leaves. Init waits for the UICanvas scene,
 * finds the five slots and their highlight frames, and loads member definitions from JSON into
 * memberData. Each slot's icon is stored under a "MemberSlotN" key and mirrored in FlagManager
 * with the same key. A tap selects one slot, or clears it, and lights its frame. Use and
 * RemoveIconById remove icons and shift the later ones down.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;
using Lanvavan;


public class MemberManager : SingletonMonoBehaviour<MemberManager>
{

  [SerializeField]
  private UnityEngine.U2D.SpriteAtlas memberIconAtlas;

  /// <summary>
  /// Slot number of the selected icon, from 1 to 5; 0 means nothing is selected.
  /// </summary>
  private int selectedSlotNumber = 0;
  private Transform memberPanel;
  private MemberSlot slot1;
  private Transform slot1_waku;
  private MemberSlot slot2;
  private Transform slot2_waku;
  private MemberSlot slot3;
  private Transform slot3_waku;
  private MemberSlot slot4;
  private Transform slot4_waku;
  private MemberSlot slot5;
  private Transform slot5_waku;

  /// <summary>
  /// Member definitions from the JSON file, keyed by member id.
  /// </summary>
  private Dictionary<string, Lanvavan.MemberInfo> memberData = new Dictionary<string, Lanvavan.MemberInfo>();


  private Dictionary<string, RectTransform> memberSlotArray = new Dictionary<string, RectTransform>();
  private Dictionary<string, Transform> wakuSlotArray = new Dictionary<string, Transform>();
  /// <summary>
  /// Holds the icon in each slot, or null when the slot is empty. Its keys match memberSlotArray's
  /// keys.
  /// </summary>
  private Dictionary<string, MemberIcon> memberIconArray = new Dictionary<string, MemberIcon>();

  private const int MAX_COUNT = 5;

  /// <summary>
  /// Number of filled slots. Because slots are kept packed from slot 1, this is also the number of
  /// the last filled slot.
  /// </summary>
  private int memberCount = 0;

  public Transform faceIconPrefab;

  Lanvavan.MemberInfo leader;
  public Lanvavan.MemberInfo Leader
  {
    get
    {
      // Found once and cached. If no member is the leader, nothing is cached and each read
      // searches again.
      return leader ?? (leader = GetLeader());
    }
  }

  [HideInInspector]
  public bool selected = false;
  [HideInInspector]
  public MemberInfo selectedInfo = null;

  void Awake()
  {
    if (this != MemberManager.Instance)
    {
      Destroy(this);
      return;
    }
    // Started by name, so the coroutine must keep the name Init.
    StartCoroutine("Init");
  }

  public Sprite GetSprite(string name)
  {
    return memberIconAtlas.GetSprite(name);
  }

  IEnumerator Init()
  {
    // The slot objects live in the UICanvas scene, so GameObject.Find would fail until that scene
    // has loaded.
    while(!UnityEngine.SceneManagement.SceneManager.GetSceneByName("UICanvas").isLoaded){
      yield return null;
    }
    memberPanel = GameObject.Find("MemberPanel").transform;
    var slot1obj = GameObject.Find("MemberSlot1");
    slot1 = slot1obj.GetComponent<MemberSlot>();
    slot1_waku = slot1obj.transform.Find("Waku");

    var slot2obj = GameObject.Find("MemberSlot2");
    slot2 = slot2obj.GetComponent<MemberSlot>();
    slot2_waku = slot2obj.transform.Find("Waku");

    var slot3obj = GameObject.Find("MemberSlot3");
    slot3 = slot3obj.GetComponent<MemberSlot>();
    slot3_waku = slot3obj.transform.Find("Waku");

    var slot4obj = GameObject.Find("MemberSlot4");
    slot4 = slot4obj.GetComponent<MemberSlot>();
    slot4_waku = slot4obj.transform.Find("Waku");

    var slot5obj = GameObject.Find("MemberSlot5");
    slot5 = slot5obj.GetComponent<MemberSlot>();
    slot5_waku = slot5obj.transform.Find("Waku");



    // commonDataPath is spliced between "Data" and "/members" to form the Resources path.
    TextAsset textAsset = Resources.Load("Data" + SystemMessageManager.Instance.commonDataPath + "/members") as TextAsset;
    string jsonText = textAsset.text;
    IList list = Json.Deserialize(jsonText) as IList;
    foreach (IDictionary item in list)
    {
      var id = (string)item["id"];
      var canvas = (string)item["canvas"];
      var name = (string)item["name"];
      var desc = (string)item["desc"];
      var recycle = (bool)item["recycle"];
      var font = (string)item["font"];
      var color = (string)item["color"];
      var leader = (bool)item["leader"];

      var info = new Lanvavan.MemberInfo(id, canvas, name, desc, recycle, font, color, leader);

      // If two entries share an id, the later one wins.
      memberData[id] = info;
    }


    memberSlotArray.Add("MemberSlot1", slot1.GetComponent<RectTransform>());
    memberSlotArray.Add("MemberSlot2", slot2.GetComponent<RectTransform>());
    memberSlotArray.Add("MemberSlot3", slot3.GetComponent<RectTransform>());
    memberSlotArray.Add("MemberSlot4", slot4.GetComponent<RectTransform>());
    memberSlotArray.Add("MemberSlot5", slot5.GetComponent<RectTransform>());

    // Slots start empty. A null entry marks a free slot for RemoveIconById and RemoveIcon.
    memberIconArray.Add("MemberSlot1", null);
    memberIconArray.Add("MemberSlot2", null);
    memberIconArray.Add("MemberSlot3", null);
    memberIconArray.Add("MemberSlot4", null);
    memberIconArray.Add("MemberSlot5", null);

    // The number in "wakuN" is the slot number, so OnClickIcon and UnSelect can build the key from
    // selectedSlotNumber.
    wakuSlotArray.Add("waku1", slot1_waku);
    wakuSlotArray.Add("waku2", slot2_waku);
    wakuSlotArray.Add("waku3", slot3_waku);
    wakuSlotArray.Add("waku4", slot4_waku);
    wakuSlotArray.Add("waku5", slot5_waku);

    slot1.SetKey("MemberSlot1");
    slot2.SetKey("MemberSlot2");
    slot3.SetKey("MemberSlot3");
    slot4.SetKey("MemberSlot4");
    slot5.SetKey("MemberSlot5");


    // The text is parsed by now, so the asset can be released.
    Resources.UnloadAsset(textAsset);
  }

  public Lanvavan.MemberInfo GetLeader()
  {
    // Returns the first member flagged as leader, in dictionary enumeration order, or null if none
    // is flagged.
    foreach (var item in memberData)
    {
      if (item.Value.leader)
      {
        return item.Value;
      }
    }
    return null;
  }

  public Lanvavan.MemberInfo GetMemberInfo(string id)
  {
    // An unknown id throws KeyNotFoundException, since this uses the indexer.
    return memberData[id];
  }

  private string GetSlotKeyNameById(string id)
  {
    string key = null;
    foreach (var item in memberIconArray)
    {
      var icon = item.Value;
      if (icon.info.id == id)
      {
        key = item.Key;
        break;
      }
    }

    return key;
  }

  private bool AddMemberIcon(Lanvavan.MemberInfo info, string key = null)
  {

    Debug.Log("AddMemberIcon");
    // The count is checked and raised here, before the icon exists. This keeps two quick adds from
    // taking the same slot.
    if (memberCount >= MAX_COUNT)
    {
      Debug.Log("これ以上メンバーを追加できません ");
      return false;
    }
    memberCount++;

    // With no key, the new member takes the slot right after the filled ones. For example, with
    // two members memberCount becomes 3, so the icon goes into MemberSlot3.
    if (key == null)
    {
      StartCoroutine(WaitForSlot(info, memberCount));
    }
    else
    {
      // "MemberSlot" is ten characters long, so the character at index 10 is the slot digit.
      // "MemberSlot4" gives 4, and only single-digit slots parse.
      var slotNum = System.Int32.Parse(key.Substring(10, 1));
      StartCoroutine(WaitForSlot(info, slotNum));
    }
    return true;
  }

  IEnumerator WaitForSlot(Lanvavan.MemberInfo info, int count)
  {
    while (true)
    {

      // Polls each frame and places the icon only once the slot's anchoredPosition.x is non-zero.
      // The icon then copies that position.
      if (memberSlotArray["MemberSlot" + count].anchoredPosition.x != 0)
      {
        RectTransform icon = Instantiate(faceIconPrefab) as RectTransform;
        icon.GetComponent<MemberIcon>().SetImage(info, count);
        // The object is named by member id so GetIconById can find it by name under memberPanel.
        icon.name = info.id;
        icon.SetParent(memberPanel.gameObject.transform, false);
        icon.anchoredPosition = memberSlotArray["MemberSlot" + count].anchoredPosition;

        memberIconArray["MemberSlot" + count] = icon.GetComponent<MemberIcon>();

        // Records the member id in FlagManager under the same slot key.
        FlagManager.Instance.SetSlotValue("MemberSlot" + count, info.id);
        yield break;
      }
      yield return null;
    }
  }


  public bool SetMemberByID(string id, string key = "", bool silent = false)
  {

    Lanvavan.MemberInfo info = memberData[id];

    // Always fills the next free slot. The key parameter is used only to choose the join message.
    var ret = AddMemberIcon(info);
    if (!ret)
    {

      // A full party shows the CANNOT_JOIN_MEMBER message and skips the join message and the panel
      // update.
      ChatManager.Instance.ExecuteChatString(SystemMessageManager.Instance.GetMessageByKey("CANNOT_JOIN_MEMBER", string.Empty));
      return false;
    }

    if (!silent)
    {

      // If ChatManager has a custom message for key, that is shown. Otherwise the generic
      // JOIN_MEMBER text is used.
      bool isModify = ChatManager.Instance.WithMessageChatMessage(key);
      if (!isModify)
      {
        
        Debug.Log("システムメッセージを使用");
        ChatManager.Instance.ExecuteChatString(SystemMessageManager.Instance.GetMessageByKey("JOIN_MEMBER", info.name));
      }
    }

    BottomPanelManager.Instance.SetItemAndMemberPanel("memberpanel", silent);

    return ret;
  }

  public bool SetMemberByIdWithSlotNumber(string id, string key)
  {

    Debug.Log("   SetMemberByID");
    Lanvavan.MemberInfo info = memberData[id];

    // Unlike SetMemberByID, this places the icon in the slot named by key and shows no chat
    // message.
    return AddMemberIcon(info, key);
  }


  public void OnClickIcon(SimpleInfo info, int slotNumber)
  {

    Debug.Log("OnClickMemberFace");

    // Tapping the selected slot again clears the selection.
    if (selectedSlotNumber == slotNumber)
    {
      UnSelect();
    }
    else
    {
      UnSelect();
      // Also clears the item selection, so a member and an item are never selected at once.
      ItemManager.Instance.UnSelect();
      selectedSlotNumber = slotNumber;

      selected = true;
      selectedInfo = (Lanvavan.MemberInfo)info;
      wakuSlotArray["waku" + selectedSlotNumber].gameObject.SetActive(true);
      MessageManager.Instance.ShowMessage(info.desc);
    }

  }

  public void OnLongPressIcon(SimpleInfo info, int slotNumber)
  {

    // A long press on the member already in the enlarged view closes that view. Any other member
    // opens it.
    if (KakudaiManager.Instance.usingID == info.id)
    {
      UnSelect();
      KakudaiManager.Instance.CloseKakudaiView(false, false);
      return;
    }

    KakudaiManager.Instance.ShowKakudaiView(info);
  }

  public void UnSelect()
  {


    // With nothing selected, this does nothing.
    if (selectedSlotNumber != 0)
    {

      wakuSlotArray["waku" + selectedSlotNumber].gameObject.SetActive(false);

      selectedSlotNumber = 0;
      selected = false;
      selectedInfo = null;
    }
  }

  /// <summary>
  /// Works on the selected slot, so a slot must be selected before calling this.
  /// </summary>
  public void Use(SimpleInfo info, string key)
  {

    Debug.Log("useMember" + selectedSlotNumber);
    bool isModify = ChatManager.Instance.UseWithMessageChatMessage(key);
    if (!isModify)
    {
      ChatManager.Instance.ExecuteChatString("withMes:"+SystemMessageManager.Instance.GetMessageByKey("USE_MEMBER", info.name));
    }

    // Members that are not recyclable leave the party after one use. Recyclable ones stay.
    if (!memberIconArray["MemberSlot" + selectedSlotNumber].info.recycle)
    {
      RemoveIcon(selectedSlotNumber);
    }
    // Runs after RemoveIcon. The frame being turned off belongs to the slot number, not to the
    // icon that moved.
    UnSelect();
  }


  public void RemoveIconById(string id)
  {

    // Keys are copied to a list; empty slots are passed over.
    var keys = new List<string>(memberIconArray.Keys);
    int slotNum = 0;
    foreach (string key in keys)
    {

      var icon = memberIconArray[key];
      if (icon != null && icon.info.id == id)
      {
        slotNum = icon.slotNumber;
        break;
      }
    }

    // An id that is in no slot leaves everything unchanged.
    if (slotNum == 0)
      return;

    RemoveIcon(slotNum);
    // As in ItemManager, the selection is dropped: the selected slot may now hold another member.
    UnSelect();
    return;
  }

  private void RemoveIcon(int slotNum)
  {

    BottomPanelManager.Instance.SetItemAndMemberPanel("memberpanel", false);
    var beforeIcon = memberIconArray["MemberSlot" + slotNum];

    Destroy(beforeIcon.gameObject);
    // The slot is cleared in FlagManager as well as in memberIconArray.
    FlagManager.Instance.SetSlotValue("MemberSlot" + slotNum, null);
    memberIconArray["MemberSlot" + slotNum] = null;

    memberCount--;

    var keys = new List<string>(memberIconArray.Keys);
    foreach (string key in keys)
    {
      Debug.Log("KEY >>> " + key);
      var icon = memberIconArray[key];
      if (icon == null)
      {
        Debug.Log("ICON == NULL");
        continue;
      }
      // Each icon above the freed slot moves down one, along with its FlagManager value, and the
      // old key is cleared. For example, with four members and slot 2 removed, the icon in slot 3
      // moves to slot 2 and the one in slot 4 moves to slot 3. memberCount becomes 3.
      if (icon.slotNumber > slotNum)
      {
        var slotNumber = icon.slotNumber;
        icon.slotNumber -= 1;
        var slotValue = FlagManager.Instance.GetSlotValue("MemberSlot" + slotNumber);
        FlagManager.Instance.SetSlotValue("MemberSlot" + icon.slotNumber, slotValue);
        FlagManager.Instance.SetSlotValue("MemberSlot" + slotNumber, null);

        memberIconArray["MemberSlot" + icon.slotNumber] = icon;
        memberIconArray["MemberSlot" + slotNumber] = null;
        icon.MoveSlot(memberSlotArray["MemberSlot" + icon.slotNumber]);
      }
    }
  }

  public MemberIcon GetIconById(string id)
  {
    Debug.Log("GetIconById  id >> " + id);
    // Searches memberPanel's direct children by the name set in WaitForSlot, which is the member
    // id.
    var target = memberPanel.Find(id);
    return target.GetComponent<MemberIcon>();
  }

}
