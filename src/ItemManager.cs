/*
 * Manages the five-slot item bar: loads item definitions from the items JSON, places icon prefabs
 * into slots and tracks which slot is selected. Icons are kept in itemIconArray by slot key, each
 * slot's item id is mirrored into FlagManager slot values so it is saved with the play data, and
 * itemCount counts occupied slots. Removing an icon shifts every later icon one slot down.
 * Selection, use and the enlarged view are driven by the icon callbacks OnClickIcon and
 * OnLongPressIcon.
 */
using System.Collections;
using System.Collections.Generic;
using Lanvavan;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ItemManager : SingletonMonoBehaviour<ItemManager> {

	[SerializeField]
	SpriteAtlas itemIconAtlas;

	[HideInInspector]
	public bool selected = false;
	[HideInInspector]
	public ItemInfo selectedInfo = null;

	/// <summary>
	/// 0 means nothing is selected; slots are numbered 1 to 5 and map to keys such as ItemSlot3 and
	/// waku3.
	/// </summary>
	private int selectedSlotNumber = 0;
	[HideInInspector]
	public string currentUsedItemID;
	
	private Dictionary<string, ItemInfo> itemData;
	
	private Transform itemPanel;

	private ItemSlot slot1;
	private Transform slot1_waku;

	private ItemSlot slot2;
	private Transform slot2_waku;

	private ItemSlot slot3;
	private Transform slot3_waku;

	private ItemSlot slot4;
	private Transform slot4_waku;

	private ItemSlot slot5;
	private Transform slot5_waku;

	private int itemCount = 0;

	private const int MAX_COUNT = 5;

	/// <summary>
	/// All three maps are created in Init, and itemIconArray holds null for an empty slot.
	/// </summary>
	private Dictionary<string, RectTransform> itemSlotArray;
	private Dictionary<string, Transform> wakuSlotArray;
	private Dictionary<string, ItemIcon> itemIconArray;
	
	//プレハブからインスタンス化する
 	public Transform itemIconPrefab;

	 /// <summary>
	 /// Set by WaitForSlot to the icon it last placed; AddItemIcon returns it.
	 /// </summary>
	 private Transform addedIcon;

	 [HideInInspector]
	 private bool tutorialModeKirikae = false;

	public void Awake() {
		if (this != Instance) {
			Destroy(this);
			return;
		}

		StartCoroutine("Init");
	}

	public Sprite GetSprite(string name) {
		return itemIconAtlas.GetSprite(name);
	}

	public void clearInfo() {
		itemData = new Dictionary<string, ItemInfo>();
	}

	/// <summary>
	/// The slot objects are found by name only after the UICanvas scene has loaded, so calls that
	/// read these fields, such as the item setters, need Init to have finished.
	/// </summary>
	private IEnumerator Init () {
		while (!SceneManager.GetSceneByName("UICanvas").isLoaded) {
			yield return null;
		}
		itemPanel = GameObject.Find("ItemPanel").transform;

		GameObject slot1obj = GameObject.Find("ItemSlot1");
		slot1 = slot1obj.GetComponent<ItemSlot>();
		slot1_waku = slot1obj.transform.Find("Waku");

		GameObject slot2obj = GameObject.Find("ItemSlot2");
		slot2 = slot2obj.GetComponent<ItemSlot>();
		slot2_waku = slot2obj.transform.Find("Waku");

		GameObject slot3obj = GameObject.Find("ItemSlot3");
		slot3 = slot3obj.GetComponent<ItemSlot>();
		slot3_waku = slot3obj.transform.Find("Waku");

		GameObject slot4obj = GameObject.Find("ItemSlot4");
		slot4 = slot4obj.GetComponent<ItemSlot>();
		slot4_waku = slot4obj.transform.Find("Waku");

		GameObject slot5obj = GameObject.Find("ItemSlot5");
		slot5 = slot5obj.GetComponent<ItemSlot>();
		slot5_waku = slot5obj.transform.Find("Waku");

		clearInfo();
		itemSlotArray = new Dictionary<string, RectTransform>();
		wakuSlotArray = new Dictionary<string, Transform>();
		itemIconArray = new Dictionary<string, ItemIcon>();
		
		TextAsset data = Resources.Load("Data" + SystemMessageManager.Instance.commonDataPath + "/items") as TextAsset;
		string jsonText = data.text;

		IList jsonList = (IList)MiniJSON.Json.Deserialize(jsonText);

		foreach (IDictionary member in jsonList) {
			string id = (string)member["id"];
			string canvas = (string)member["canvas"];
			string name = (string)member["name"];
			string desc = (string)member["desc"];
			bool recycle = (bool)member["recycle"];
			bool union = (bool)member["union"];
			
			ItemInfo itemInfo = new ItemInfo(id, canvas, name, desc, recycle, union);
			itemData[id] = itemInfo;
		}

		itemSlotArray.Add("ItemSlot1", slot1.GetComponent<RectTransform>());
		itemSlotArray.Add("ItemSlot2", slot2.GetComponent<RectTransform>());
		itemSlotArray.Add("ItemSlot3", slot3.GetComponent<RectTransform>());
		itemSlotArray.Add("ItemSlot4", slot4.GetComponent<RectTransform>());
		itemSlotArray.Add("ItemSlot5", slot5.GetComponent<RectTransform>());

		itemIconArray.Add("ItemSlot1", null);
		itemIconArray.Add("ItemSlot2", null);
		itemIconArray.Add("ItemSlot3", null);
		itemIconArray.Add("ItemSlot4", null);
		itemIconArray.Add("ItemSlot5", null);

		wakuSlotArray.Add("waku1", slot1_waku);
		wakuSlotArray.Add("waku2", slot2_waku);
		wakuSlotArray.Add("waku3", slot3_waku);
		wakuSlotArray.Add("waku4", slot4_waku);
		wakuSlotArray.Add("waku5", slot5_waku);

		slot1.SetKey("ItemSlot1");
		slot2.SetKey("ItemSlot2");
		slot3.SetKey("ItemSlot3");
		slot4.SetKey("ItemSlot4");
		slot5.SetKey("ItemSlot5");
		
		Resources.UnloadAsset(data);
	}

	//アイテムパネルにアイコン追加
	private Transform AddItemIcon(ItemInfo info, string key = null, bool noTutorial = false) {
		Debug.Log("AddItem");
		//unionできる前提
		if (info.union) {
			Transform tempTrans = itemPanel.Find(info.id);
			if (tempTrans != null) {
				return tempTrans;
			}
		}

		// When all five slots are full a system message is posted and null is returned, which the
		// public setters pass on.
		if (itemCount >= MAX_COUNT) {
			ChatManager.Instance.ExecuteChatString(SystemMessageManager.Instance.GetMessageByKey("CANNOT_GETMORE_ITEM", string.Empty));
			return null;
		}
		itemCount = itemCount + 1;
		
		// Without a key the new icon goes to the next slot, so with two items held it lands in
		// slot 3; with a key, the ninth character of a name like ItemSlot4 gives slot 4.
		if (key == null) {
			StartCoroutine(WaitForSlot(info, itemCount));
		} else {
			int itemSlotKey = int.Parse(key.Substring(8, 1));
			StartCoroutine(WaitForSlot(info, itemSlotKey));
		}

		// The first icon added without noTutorial sets the ICON_LONGPRESS_FIRST big flag and, when
		// a TutorialManager exists in the scene, starts the long-press tutorial on addedIcon.
		if (!noTutorial && !FlagManager.Instance.GetBigFlag("ICON_LONGPRESS_FIRST")){
            FlagManager.Instance.SetBigFlag("ICON_LONGPRESS_FIRST", true);
			TutorialManager tutoManager = (TutorialManager)FindObjectOfType(typeof(TutorialManager));
			if(tutoManager){
				TutorialManager.Instance.ItemIconLongPressTutorialOn(addedIcon);	
			}
        }
		// addedIcon is the new icon only if WaitForSlot placed it before its first yield, since
		// StartCoroutine runs the coroutine up to that point at once.
		return addedIcon;
	}

	private IEnumerator WaitForSlot(ItemInfo info, int count) {
		Debug.Log("WaitForSlot count > " + count);
		while (true) {
			// The loop waits, one frame at a time, until the slot's anchored x is non-zero, then
			// copies that position to the icon.
			if (itemSlotArray["ItemSlot" + count].anchoredPosition.x != 0) {
				RectTransform icon = Instantiate(itemIconPrefab) as RectTransform;
				icon.GetComponent<ItemIcon>().SetImage(info, count);
				// Naming the icon with the item id is what lets itemPanel.Find locate it in the
				// union check and in GetIconById.
				icon.name = info.id;
				icon.SetParent(itemPanel, false);
				icon.anchoredPosition = itemSlotArray["ItemSlot" + count].anchoredPosition;
				itemIconArray["ItemSlot" + count] = icon.GetComponent<ItemIcon>();
				FlagManager.Instance.SetSlotValue("ItemSlot" + count, info.id);
				addedIcon = icon.transform;
				break;
			}
			yield return null;
		}
	}

	//特定のアイテムを持たせる
	public Transform SetItemById(string id, string key = "") {
		ItemInfo info = itemData[id];
		Transform ret = AddItemIcon(info, null, false);
		if (ret == null) {
			return null;
		}

		//メッセージ報告分岐
		bool isModify = ChatManager.Instance.WithMessageChatMessage(key);
		if (!isModify) {
			Debug.Log("システムメッセージを使用");
			ChatManager.Instance.ExecuteChatString("withMes:" + SystemMessageManager.Instance.GetMessageByKey("SET_ITEM", info.name));
		}
		
		if (!GameManager.Instance.CONTINUE_MODE) {
			SoundManager.Instance.PlaySe("getitem", 1f, -1);
		}

		BottomPanelManager.Instance.SetItemAndMemberPanel("itempanel", false);
		return ret;
	}

	/// <summary>
	/// Passes noTutorial, so the first-icon tutorial never starts from here; silent also suppresses
	/// the sound and the panel update.
	/// </summary>
	public Transform SetItemByIdWithNoMessage(string id, bool silent = false) {
		ItemInfo info = itemData[id];
		Transform ret = AddItemIcon(info, null, true);
		if (ret == null) {
			return null;
		}
		if (!silent && !GameManager.Instance.CONTINUE_MODE) {
			SoundManager.Instance.PlaySe("getitem", 1f, -1);
			BottomPanelManager.Instance.SetItemAndMemberPanel("itempanel", false);
		}
		return ret;
	}

	/// <summary>
	/// Places the item into the slot named by key without message, sound, tutorial or panel update.
	/// </summary>
	public Transform SetItemByIdWithSlotKey(string id, string key) {
		Debug.Log("   SetItemByIdWithSlotKey");
		ItemInfo info = itemData[id];
		return AddItemIcon(info, key, true);
	}

	//------------------------

	public void OnClickIcon(SimpleInfo info, int slotNumber) {
		Debug.Log("OnClickItemIcon");
		// Pressing the icon in the already selected slot turns selection off; any other press also
		// clears the member selection before highlighting this slot's frame and showing the item
		// description.
		if (selectedSlotNumber == slotNumber) {
			//すでに選択中のアイコンを押した場合は、非選択にする
			UnSelect();
			return;
		}

		UnSelect();
		MemberManager.Instance.UnSelect();

		selectedSlotNumber = slotNumber;
		selected = true;
		selectedInfo = (ItemInfo)info;
		
		wakuSlotArray["waku" + selectedSlotNumber].gameObject.SetActive(true);

		MessageManager.Instance.ShowMessage(info.desc);
	}

	public void OnLongPressIcon(SimpleInfo info, int slotNumber) {
		//すでに拡大表示中かどうか
		if (KakudaiManager.Instance.usingID == info.id) {
			UnSelect();
			KakudaiManager.Instance.CloseKakudaiView(false, false);
			return;
		}
		KakudaiManager.Instance.ShowKakudaiView(info);
	}

	public void UnSelect() {
		if (selectedSlotNumber != 0) {
			wakuSlotArray["waku" + selectedSlotNumber].gameObject.SetActive(false);

			selectedSlotNumber = 0;
			selected = false;
			selectedInfo = null;
		}
	}

	//アイテムを使う
	public void Use(SimpleInfo info, string key) {
		// Use acts on selectedSlotNumber, so an item must be selected before it is called; the
		// icon in that slot is removed when its definition has recycle false.
		Debug.Log("useItem:: " + selectedSlotNumber);
		
		bool ret = ChatManager.Instance.UseWithMessageChatMessage(key);
		if (!ret) {
			ChatManager.Instance.ExecuteChatString("withMes:" + SystemMessageManager.Instance.GetMessageByKey("USE_ITEM", info.name));
		}

		if (!itemIconArray["ItemSlot" + selectedSlotNumber].info.recycle) {
			Debug.Log(" リサイクルなし");
			RemoveIcon(selectedSlotNumber);
		}

		currentUsedItemID = info.id;
		UnSelect();
	}

	//idを指定してアイテムのアイコンを削除
	public void RemoveIconById(string id) {
		List<string> keyList = new List<string>(itemIconArray.Keys);

		//削除するアイテムのデコイを検索する
		int slotNum = 0;
		// The search stops at the first empty slot entry; a slot number of 0 afterwards means no
		// icon held that id.
		foreach (string key in keyList) {
			ItemIcon icon = itemIconArray[key];
			if (icon == null) {
				Debug.Log("削除対象アイテムが見つかりません");
				return;
			}
			if (icon.info.id == id) {
				slotNum = icon.slotNumber;
				break;
			}
		}
		if (slotNum == 0) {
			Debug.Log("削除対象アイテムが見つかりません");
			return;
		}

		RemoveIcon(slotNum);
		UnSelect();
	}

	//任意のスロットスットにあるアイコンを削除
	private void RemoveIcon(int removeNum) {
		// Example: with items in slots 1 to 4 and removeNum 2, the icon in slot 3 moves to 2 and
		// the icon in 4 moves to 3, each carrying its saved slot value, leaving slot 4 empty and
		// itemCount at 3.
		Debug.Log("RemoveIcon:: " + removeNum);
		BottomPanelManager.Instance.SetItemAndMemberPanel("itempanel", false);
		//アイコンを削除
		ItemIcon icon = itemIconArray["ItemSlot" + removeNum];
		Destroy(icon.gameObject);
		FlagManager.Instance.SetSlotValue("ItemSlot" + removeNum, null);

		itemIconArray["ItemSlot" + removeNum] = null;
		itemCount = itemCount - 1;
		List<string> keyList = new List<string>(itemIconArray.Keys);
		foreach (string key in keyList) {
			ItemIcon ic = itemIconArray[key];
			
			if (ic == null) {
				Debug.Log("ICON == NULL");
				continue;
			}
			Debug.Log("icon.slotNumber > " + ic.slotNumber + " removeNum > " + removeNum);
			
			if (ic.slotNumber > removeNum) {
				int preNum = ic.slotNumber;
				ic.slotNumber = ic.slotNumber - 1;
				///////////////////////
				string tempId = FlagManager.Instance.GetSlotValue("ItemSlot" + preNum);
				FlagManager.Instance.SetSlotValue("ItemSlot" + ic.slotNumber, tempId);
				FlagManager.Instance.SetSlotValue("ItemSlot" + preNum, null);
				///////////////////////
				itemIconArray["ItemSlot" + ic.slotNumber] = ic;
				itemIconArray["ItemSlot" + preNum] = null;
				
				ic.MoveSlot(itemSlotArray["ItemSlot" + ic.slotNumber]);
			}
		}
	}

	/// <summary>
	/// Keeps the icon and its slot but swaps its info and saved slot value to toId; SetImage renames
	/// the icon's GameObject to toId.
	/// </summary>
	public void ChangeInfo(string fromId, string toId) {
		ItemIcon icon = GetIconById(fromId);
		ItemInfo info = itemData[toId];
		icon.SetImage(info);
		FlagManager.Instance.SetSlotValue("ItemSlot" + icon.slotNumber, info.id);
	}

	//idを指定して、アイテムのアイコンを取得
	public ItemIcon GetIconById(string id) {
		Debug.Log("GetIconById  id >> " + id);
		// Transform.Find with a plain name searches only the panel's direct children for a
		// GameObject named id.
		Transform icon = itemPanel.Find(id);
		return icon.GetComponent<ItemIcon>();
	}
}
