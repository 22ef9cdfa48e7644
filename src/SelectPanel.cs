/*
 * Episode select panel. Each time it is enabled, it decides which episode buttons are shown, and
 * its click handlers load the matching scene through GameManager. With CHEAT_MODE on, buttons two
 * to seven are shown and every placeholder is hidden. Otherwise each of those buttons follows its
 * big flag, EP_SECOND through EP_SEVENTH, and placeholders two to six take the opposite state.
 * firstButton is never toggled here, and OnClickClose only deactivates the panel, so the next
 * opening runs OnEnable again.
 */
using UnityEngine;
using UnityEngine.UI;
using Util;

public class SelectPanel : MonoBehaviour {
    /// <summary>
    /// Only the second to seventh buttons are switched in OnEnable; the first is referenced but
    /// left in its current state.
    /// </summary>
    [SerializeField]
    private Transform firstButton;
    [SerializeField]
    private Transform secondButton;
    [SerializeField]
    private Transform thirdButton;
    [SerializeField]
    private Transform fourthButton;
    [SerializeField]
    private Transform fifthButton;
    [SerializeField]
    private Transform sixthButton;
    [SerializeField]
    private Transform seventhButton;
    /// <summary>
    /// Each placeholder is shown exactly when its button is hidden. The seventh button has no
    /// placeholder, so when EP_SEVENTH is unset its slot is simply empty.
    /// </summary>
    [SerializeField]
    private GameObject placeHolder2;
    [SerializeField]
    private GameObject placeHolder3;
    [SerializeField]
    private GameObject placeHolder4;
    [SerializeField]
    private GameObject placeHolder5;
    [SerializeField]
    private GameObject placeHolder6;

    public SelectPanel(){}

    /// <summary>
    /// This runs on every activation, not only the first, so flags set since the last opening are
    /// picked up. For example, after EP_THIRD becomes true, reopening the panel shows thirdButton
    /// and hides placeholder3.
    /// </summary>
    void OnEnable() {
        // Cheat mode only changes what is shown; the EP flags are not read or written in this
        // branch.
        if (SingletonMonoBehaviour<GameManager>.Instance.CHEAT_MODE == true) {
            Debug.Log("CHEAT_MODE");
            secondButton.gameObject.SetActive(true);
            thirdButton.gameObject.SetActive(true);
            fourthButton.gameObject.SetActive(true);
            fifthButton.gameObject.SetActive(true);
            sixthButton.gameObject.SetActive(true);
            seventhButton.gameObject.SetActive (true);
            placeHolder2.SetActive (false);
            placeHolder3.SetActive (false);
            placeHolder4.SetActive (false);
            placeHolder5.SetActive (false);
            placeHolder6.SetActive (false);
        } else {
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("EP_SECOND")) {
                this.secondButton.gameObject.SetActive (true);
                placeHolder2.SetActive(false);
            } else {
                this.secondButton.gameObject.SetActive(false);
                placeHolder2.SetActive(true);
            }
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("EP_THIRD")) {
                this.thirdButton.gameObject.SetActive(true);
                placeHolder3.SetActive(false);
            } else {
                this.thirdButton.gameObject.SetActive(false);
                placeHolder3.SetActive(true);
            }
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("EP_FOURTH")) {
                this.fourthButton.gameObject.SetActive(true);
                placeHolder4.SetActive(false);
            } else {
                this.fourthButton.gameObject.SetActive(false);
                placeHolder4.SetActive(true);
            }
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("EP_FIFTH")) {
                this.fifthButton.gameObject.SetActive(true);
                placeHolder5.SetActive(false);
            } else {
                this.fifthButton.gameObject.SetActive(false);
                placeHolder5.SetActive(true);
            }
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("EP_SIXTH")) {
                this.sixthButton.gameObject.SetActive(true);
                placeHolder6.SetActive(false);
            } else {
                this.sixthButton.gameObject.SetActive(false);
                placeHolder6.SetActive(true);
            }
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("EP_SEVENTH")) {
                this.seventhButton.gameObject.SetActive(true);
            } else {
                this.seventhButton.gameObject.SetActive(false);
            }
        }
    }

    public void OnClickClose()
    {
        this.gameObject.SetActive (false);
    }

    /// <summary>
    /// Each handler passes a fixed scene name to GameManager.NextScene. The first episode goes to
    /// First_Game and the others go to their Novel scenes.
    /// </summary>
    public void OnClickFirst()
    {
        Debug.Log ("OnClickFirst");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("First_Game");
    }

    public void OnClickSecond()
    {
        Debug.Log ("OnClickSecond");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Second_Novel");
    }

    public void OnClickThird()
    {
        Debug.Log ("OnClickThird");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Third_Novel");
    }

    public void OnClickFourth()
    {
        Debug.Log ("OnClickFourth");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Fourth_Novel");
    }

    public void OnClickFifth()
    {
        Debug.Log ("OnClickFifth");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Fifth_Novel");
    }

    public void OnClickSixth()
    {
        Debug.Log ("OnClickFifth");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Sixth_Novel");
    }

    public void OnClickSeventh()
    {
        Debug.Log ("OnClickFifth");
        SingletonMonoBehaviour<GameManager>.Instance.NextScene ("Seventh_Novel");
    }
}
