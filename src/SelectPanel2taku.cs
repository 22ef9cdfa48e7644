/*
 * A two-choice panel whose visibility is kept in a FlagManager flag. While shown it aligns to the
 * place content's x position and locks area changes. Hiding unlocks only if the flag said the
 * panel was shown, which keeps locks and unlocks paired. SetKey sets the key that show and hide
 * rely on.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPanel2taku : MonoBehaviour, IVisibleOnOff
{
	protected string keyVisible;
	public SelectButton select1;
	public SelectButton select2;


	void Start()
	{

	}

	void Update()
	{


	}

	public void SetKey(Object obj, ChatState state1, ChatState state2)
	{
		string baseKey = Utils.CreateFlagKey(obj, gameObject.name);
		keyVisible = baseKey + "_Visible";
		
		Debug.Log("  SelectPanel::SetKey >> " + keyVisible);

		
		// For a base key K the labels come from messages K_1 and K_2, and K is also each button's
		// parent key.
		Lanvavan.MessageInfo info1 = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(baseKey + "_1");
		Lanvavan.MessageInfo info2 = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(baseKey + "_2");

		select1.SetKey(this, baseKey, info1.message, state1);
		select2.SetKey(this, baseKey, info2.message, state2);


		// In continue mode the saved flag is kept. Otherwise it is taken from the panel's active
		// state.
		if(!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE)
		{
			if(gameObject.activeSelf)
			{
				SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);
			}
			else
			{
				SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
			}
		}
		
		
		SyncVsible();
	}

	private void OnEnable()
	{
		Debug.Log("OnEnable()");
	}


	public void VisibleOn()
	{
		Debug.Log("VisibleOn keyVisible >>> " + keyVisible);

		
		RectTransform rTransform = GetComponent<RectTransform>();
		float areaXpos = SingletonMonoBehaviour<PlaceManager>.Instance.GetPlaceContentXpos();

		rTransform.anchoredPosition = new Vector2(-areaXpos, rTransform.anchoredPosition.y);

		SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaChange();

		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);

		gameObject.SetActive(true);
	}
	
	public void VisibleOff()
	{
		Debug.Log("VisibleOff keyVisible >>> " + keyVisible);

		// Hiding a panel that is already hidden therefore never releases a lock it did not take.
		if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
		{
			SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaChange();
		}

		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);

		gameObject.SetActive(false);
	}

	public void SyncVsible()
	{
		Debug.Log("SelectPanel::SyncVsible >> key::" + keyVisible);
		
		// Skips calls made before SetKey has set the key.
		if(keyVisible == null) return;

		if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
		{	
			Debug.Log(" visible TRUE");
			VisibleOn();

		}
		else
		{
			Debug.Log(" visible FALSE");
			VisibleOff();
		}
	}
}
