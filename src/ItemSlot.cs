/*
 * Keeps a slot key. SetKey or SyncItemSet asks FlagManager for the item id stored under it and, if
 * there is one, places it through ItemManager.
 */
using UnityEngine;

public class ItemSlot : MonoBehaviour
{
	protected string key;

	void Start() {}

	void Update(){}

	public string getKey()
	{
		return key;
	}

	public void SetKey(string arg)
	{
		key = arg;

		SyncItemSet();
	}

	public void SyncItemSet()
	{
		string slotValue = SingletonMonoBehaviour<FlagManager>.Instance.GetSlotValue(key);
		if(slotValue != null)
		{
			SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithSlotKey(slotValue, key);
		}
	}
}
