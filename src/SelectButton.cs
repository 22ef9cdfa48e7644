/*
 * A choice button of a selection panel. Its shown state lives in a FlagManager flag named from the
 * parent key and the button's object name. The panel's SetKey passes in the label, the chat state
 * and the panel itself. A click hides the button, hides the panel, and starts the chat state if
 * one is set.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectButton : MonoBehaviour, IPointerClickHandler
{
	protected string keyVisible;
	[SerializeField]
	private Text titleText;
	private ChatState chatState;
	private IVisibleOnOff selectPanel;


	void Start()
	{

	}

	void Update()
	{


	}

	public string GetKeyVisible()
	{
		Debug.Log("  SelectButton::GetKeyVisible >> " + keyVisible);

		return keyVisible;
	}


	public void SetKey(IVisibleOnOff panel, string parentKey, string title, ChatState state)
	{
		// For a parent key K and object "Select1" the key is "KSelect1_Visible", with no separator
		// between the parts.
		keyVisible = parentKey + gameObject.name + "_Visible";
		
		Debug.Log("  SelectButton::SetKey >> " + keyVisible);
		
		titleText.text = title;
		chatState = state;
		selectPanel = panel;

		// Outside continue mode the flag is reset from the button's active state. In continue mode
		// the saved flag is kept and then applied by SyncVsible.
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

		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);

		gameObject.SetActive(true);
	}
	
	public void VisibleOff()
	{
		Debug.Log("VisibleOff keyVisible >>> " + keyVisible);
		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);

		gameObject.SetActive(false);
	}

	public void SyncVsible()
	{
		Debug.Log("SelectButton::SyncVsible >> key::" + keyVisible);
		
		if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
		{	
			 Debug.Log(" visible TRUE");
			gameObject.SetActive(true);
		}
		else
		{
			Debug.Log(" visible FALSE");
			gameObject.SetActive(false);
		}
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		Debug.Log("SelectButton::OnPointerClick()");

		// Clearing the button's own flag here is what SelectPanel3zen checks to learn that every
		// choice has been taken.
		VisibleOff();

		selectPanel.VisibleOff();

		if(chatState != null)
		{
			SingletonMonoBehaviour<ChatManager>.Instance.StartChat(chatState);
		}
	}
}
