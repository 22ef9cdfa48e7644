/*
 * Handles a long press on the chat window. During a chat it shows a skip dialog whose confirm
 * skips the chat. Otherwise it toggles the hatugen panel. An active chat tutorial blocks both.
 */
using UnityEngine;

public class ChatWindow : MonoBehaviour
{
	[SerializeField]
	private DialogWithoutKey kaiwaSkipDialog;
	
	private void Start()
	{
		kaiwaSkipDialog.SetTitle("SKIP_KAIWA_DIALOG", new System.Action(SkipKaiwaFunc));
	}
	
	private void SkipKaiwaFunc()
	{
		SingletonMonoBehaviour<ChatManager>.Instance.SkipKaiwa();
	}

	public void OnLongPressChatWindow()
	{
		Debug.Log("OnLongPressChatWindow");

		// The tutorial flag is read only when a TutorialManager exists in the scene.
		TutorialManager tutorialManager = (TutorialManager)FindObjectOfType( typeof(TutorialManager) );
		
		if(tutorialManager && SingletonMonoBehaviour<TutorialManager>.Instance.TUTORIAL_CHAT_ON)
		{
			return;
		}

		if(SingletonMonoBehaviour<ChatManager>.Instance.chatNow) //Kaiwaイベント中
		{
			kaiwaSkipDialog.VisibleOn();
		}
		else
		{
			SingletonMonoBehaviour<KakudaiManager>.Instance.ToggleShowAndHideHatugenPanel();
		}
	}
}
