using UnityEngine;

/// <summary>
/// First-time hints of a game scene: each step shows its panel, and the action it teaches hides it.
/// </summary>
public class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	/// <summary>
	/// "Tap the chat window to go on."
	/// </summary>
	public GameObject chatTutorial;

	/// <summary>
	/// "Long-press an item to look at it closely."
	/// </summary>
	public GameObject itemIconLongPressTutorial;

	/// <summary>
	/// "Switch between the items and the party here."
	/// </summary>
	public GameObject kirikaeTutorial;

	[HideInInspector]
	public bool TUTORIAL_CHAT_ON;

	public void ChatTutorialOn()
	{
		TUTORIAL_CHAT_ON = true;
		chatTutorial.SetActive(true);
	}

	public void ChatTutorialOff()
	{
		TUTORIAL_CHAT_ON = false;
		chatTutorial.SetActive(false);
	}

	/// <summary>
	/// The hint points at icon when there is one.
	/// </summary>
	public void ItemIconLongPressTutorialOn(Transform icon)
	{
		itemIconLongPressTutorial.SetActive(true);
		if (icon != null)
		{
			itemIconLongPressTutorial.GetComponent<RectTransform>().anchoredPosition = icon.GetComponent<RectTransform>().anchoredPosition;
		}
	}

	public void ItemIconLongPressTutorialOff()
	{
		itemIconLongPressTutorial.SetActive(false);
	}

	/// <summary>
	/// The panel switch that the step teaches ends it, so the bottom panel is put in tutorial mode.
	/// </summary>
	public void KirikaeTutorialOn()
	{
		kirikaeTutorial.SetActive(true);
		SingletonMonoBehaviour<BottomPanelManager>.Instance.tutorialMode = true;
	}

	public void KirikaeTutorialOff()
	{
		kirikaeTutorial.SetActive(false);
		SingletonMonoBehaviour<BottomPanelManager>.Instance.tutorialMode = false;
	}
}
