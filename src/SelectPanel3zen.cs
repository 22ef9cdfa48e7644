/*
 * A three-choice panel that works like the two-choice one but has a completion callback. Buttons
 * clear their own flags when clicked. Once all three flags are off, showing the panel calls the
 * callback instead of displaying it. Its own visibility is kept in a FlagManager flag. Showing it
 * locks area changes, and hiding unlocks only if the flag said it was shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectPanel3zen : MonoBehaviour, IVisibleOnOff
{
	protected string keyVisible;
	public SelectButton select1;
	public SelectButton select2;
	public SelectButton select3;

	/// <summary>
	/// Stored by SetKey and called from VisibleOn once every choice is used.
	/// </summary>
	private System.Action selectCompFunc;


	void Start()
	{

	}

	void Update()
	{


	}

	public void SetKey(Object obj, ChatState state1, ChatState state2, ChatState state3, System.Action compFunc)
	{
		string baseKey = Utils.CreateFlagKey(obj, gameObject.name);
		keyVisible = baseKey + "_Visible";
		
		Debug.Log("  SelectPanel::SetKey >> " + keyVisible);

		// For a base key K the labels come from messages K_1, K_2 and K_3.
		Lanvavan.MessageInfo info1 = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(baseKey + "_1");
		Lanvavan.MessageInfo info2 = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(baseKey + "_2");
		Lanvavan.MessageInfo info3 = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(baseKey + "_3");

		select1.SetKey(this, baseKey, info1.message, state1);
		select2.SetKey(this, baseKey, info2.message, state2);
		select3.SetKey(this, baseKey, info3.message, state3);

		selectCompFunc = compFunc;
		
		// In continue mode the saved flag is kept. Otherwise it is reset from the panel's current
		// active state.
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

	/// <summary>
	/// True only when all three button flags are false, for example after each button has been
	/// clicked once.
	/// </summary>
	private bool CheckComplete()
	{
		Debug.Log("CheckComplete()");

		if(	 !SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(select1.GetKeyVisible())
			&& !SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(select2.GetKeyVisible())
			&& !SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(select3.GetKeyVisible())
			)
			{
				Debug.Log("true");
				return true;
			}

		return false;
	}


	public void VisibleOn()
	{
		Debug.Log("VisibleOn keyVisible >>> " + keyVisible);

		// In the completed case the panel's flag, position and area lock stay as they were.
		if(CheckComplete())
		{
			selectCompFunc();
		}
		else
		{
			RectTransform rTransform = GetComponent<RectTransform>();
			float areaXpos = SingletonMonoBehaviour<PlaceManager>.Instance.GetPlaceContentXpos();

			rTransform.anchoredPosition = new Vector2(-areaXpos, rTransform.anchoredPosition.y);

			SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaChange();

			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);

			gameObject.SetActive(true);
		}
	}
	
	public void VisibleOff()
	{
		Debug.Log("VisibleOff keyVisible >>> " + keyVisible);

		// Unlocking only when the flag was true keeps unlocks matched with the locks taken in
		// VisibleOn.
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
