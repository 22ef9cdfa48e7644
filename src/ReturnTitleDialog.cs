/*
 * Dialog for returning to the title. Start fills its text from a system message. The title button
 * fades out for two seconds and then loads the "title" scene. Closing hides the dialog and resyncs
 * KakudaiManager if one exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReturnTitleDialog : MonoBehaviour 
{
	[SerializeField]
	private Text returnTitleText;

	private void Awake()
	{
	}

	private void Start()
	{
		Lanvavan.SystemMessageInfo info = SingletonMonoBehaviour<SystemMessageManager>.Instance.GetInfo( "RETURN_TO_TITLE" );

		returnTitleText.text = info.message;
	}
	
	private void Update()
	{
	
	}
	
	public void OnClickTitle()
	{
		SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(2f, OnCompleteFadeOut_GoTitle);	
	}

	public void OnCompleteFadeOut_GoTitle()
	{
		SingletonMonoBehaviour<GameManager>.Instance.NextScene("title");
	}

	public void OnClickClose()
	{
		gameObject.SetActive(false);

		KakudaiManager kakudaiManager = (KakudaiManager)FindObjectOfType( typeof(KakudaiManager) );
		
		if(kakudaiManager)
		{
			SingletonMonoBehaviour<KakudaiManager>.Instance.SyncShow();
		}
	}
}
