/*
 * Keeps a slot key. SetKey or SyncItemSet looks up the member id that FlagManager stores for that
 * slot and, if there is one, hands it to MemberManager with the key.
 */
using UnityEngine;

public class MemberSlot : MonoBehaviour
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
			SingletonMonoBehaviour<MemberManager>.Instance.SetMemberByIdWithSlotNumber(slotValue, key);
			
		}
	}

}
