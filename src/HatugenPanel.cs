/*
 * Sends the text typed in the child InputField as a leader "say" chat command, lets any
 * KonaukaManager in the scene and then the current local react to it, and closes the panel. Start
 * must run first so the input field is found.
 */
using UnityEngine;

using UnityEngine.UI;

public class HatugenPanel : MonoBehaviour
{

	private InputField hatugenInputField;


	void Start()
	{
		Transform inputFieldTransform = transform.Find("InputField");
		hatugenInputField = inputFieldTransform.GetComponent<InputField>();

	}

	void Update() {}

	public void OnPressHatugenButton()
	{
		Debug.Log("OnPressHatugenButton");

		string hatugenStr = hatugenInputField.text;

		// Empty input sends nothing and only clears and closes the panel.
		if(hatugenStr == string.Empty)
		{
			CloseHatugenPanel();
			return;
		}


		// Colons are removed because the command uses ':' to separate fields, as in
		// "say:<id>:<text>".
		hatugenStr = hatugenStr.Replace(":", string.Empty);

		// In this state the chat shows a fixed system message, but the handlers below still
		// receive the typed text.
		if(SingletonMonoBehaviour<HatugenManager>.Instance.IsFugaFuga())
		{
			SingletonMonoBehaviour<ChatManager>.Instance.ExecuteChatString("say:" + SingletonMonoBehaviour<MemberManager>.Instance.Leader.id + ":" + SingletonMonoBehaviour<SystemMessageManager>.Instance.GetMessageByKey( "FUGAFUGA_HATUGEN" ));
		}
		else
		{
			SingletonMonoBehaviour<ChatManager>.Instance.ExecuteChatString("say:" + SingletonMonoBehaviour<MemberManager>.Instance.Leader.id + ":" + hatugenStr);
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("hatugen", 1f, -1);

		// Stays false when no KonaukaManager is in the scene, and is passed to the local's
		// HatugenFunc either way.
		bool konaukaResult = false;

		KonaukaManager konaukaManager = (KonaukaManager)FindObjectOfType( typeof(KonaukaManager) );
		if(konaukaManager)
		{
			konaukaResult = SingletonMonoBehaviour<KonaukaManager>.Instance.HatugenFunc(hatugenStr);
		}
	
		SingletonMonoBehaviour<PlaceManager>.Instance.Local.HatugenFunc(hatugenStr, konaukaResult);

		CloseHatugenPanel();
	}

	public void CloseHatugenPanel()
	{
		Debug.Log("CloseHatugenPanel");	
		hatugenInputField.text = string.Empty;
		SingletonMonoBehaviour<KakudaiManager>.Instance.CloseHatugenPanel();
	}
}
