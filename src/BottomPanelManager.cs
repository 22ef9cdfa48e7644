/*
 * Keeps track of which of two bottom panels, items or members, is in front, and brings one forward
 * by making its transform the last sibling. Awake keeps only the singleton instance. When
 * continuing a game it restores the saved panel name; otherwise it starts on members. Both switch
 * methods first clear the item and member selection, then pass the new name to FlagManager and
 * usually play a button sound.
 */
using UnityEngine;

public class BottomPanelManager : SingletonMonoBehaviour<BottomPanelManager>
{
	[HideInInspector]
	public bool tutorialMode = false;

	[SerializeField]
	Transform toggleItemAndMemberButton;

	[SerializeField]
	Transform members;
	[SerializeField]
	Transform items;
	
	string currentPanel;

	GameObject kakudaiCloseButton;
    string ITEM_PANEL = "itempanel";
    string MEMBER_PANEL = "memberpanel";

    void Awake()
	{				
		// A second copy removes only this component and skips Init, so the panel choice is read
		// once, by the singleton.
		if (this != Instance)
		{
			Destroy(this);
			return;
		}
        Init();
    }
    void Init()
    {
        if (GameManager.Instance.CONTINUE_MODE)
        {
            currentPanel = SingletonMonoBehaviour<SaveLoadManager>.Instance.data.togglePanelName;
            // Any saved value other than the item panel name, including null, brings the members
            // panel to the front.
            if (currentPanel == ITEM_PANEL)
            {
                items.SetAsLastSibling();
            }
            else
            {
                members.SetAsLastSibling();
            }
        }
        else
        {
            currentPanel = MEMBER_PANEL;
        }
    }
	
	void Start()
	{
	}
	

	public void ToggleItemPanelAndMemberPanel()
	{
		SingletonMonoBehaviour<ItemManager>.Instance.UnSelect();
		SingletonMonoBehaviour<MemberManager>.Instance.UnSelect();
		
		if(currentPanel == ITEM_PANEL)
		{
			currentPanel = MEMBER_PANEL;
			members.SetAsLastSibling();
		}
		else
		{
			currentPanel = ITEM_PANEL;
			items.SetAsLastSibling();
        }
		SingletonMonoBehaviour<FlagManager>.Instance.SetTogglePanelName(currentPanel);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("button1");

		if(tutorialMode)
		{
			// The scene is searched for a TutorialManager first, so the singleton is reached only
			// when one exists.
			var tutorialScript = (TutorialManager)FindObjectOfType(typeof(TutorialManager));
			if(tutorialScript)
			{
				SingletonMonoBehaviour<TutorialManager>.Instance.KirikaeTutorialOff();
			}

		}


	}

	public void SetItemAndMemberPanel(string name, bool silent = false)
	{

		// Asking for the panel already shown returns at once, with no unselect, flag write or
		// sound.
		if( currentPanel == name) return;

		SingletonMonoBehaviour<ItemManager>.Instance.UnSelect();
		SingletonMonoBehaviour<MemberManager>.Instance.UnSelect();
		
		// Any name other than the item panel name, such as a typo, selects the members panel.
		if(name == ITEM_PANEL)
		{
			currentPanel = ITEM_PANEL;
			items.SetAsLastSibling();
		}
		else
		{
			currentPanel = MEMBER_PANEL;
			members.SetAsLastSibling();
		}
		SingletonMonoBehaviour<FlagManager>.Instance.SetTogglePanelName(currentPanel);
		if( !silent ) SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("button1");

	}
}
