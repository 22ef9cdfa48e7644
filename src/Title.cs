/*
 * Title screen. It fades in the logo and menu buttons, decides whether to show the continue
 * button, wires a hidden click sequence that toggles cheat mode, and routes menu clicks to scenes
 * and panels. Start sets the fade times, registers four invisible arrow click points with one
 * shared JunbanObserverWithoutKey, and starts a 2 second iTween timer whose completion fades in
 * the buttons. newGameBtnFade is the only fade given a callback, MakuOffFunc, which hides maku.
 * Awake sets limitDevice to true before Start reads it, so in this class the continue button and
 * its fade-in stay off.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Util;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.iOS;

public class Title : MonoBehaviour {

    /// <summary>
    /// The ClickPoints property fills this lazily: the ?? assignment runs GetComponentsInChildren
    /// only on first access, and passing true includes inactive children.
    /// </summary>
    ClickPointWithoutKey[] clickPoints;
    public ClickPointWithoutKey[] ClickPoints
    {
        get
        {
            return clickPoints ?? (clickPoints = GetComponentsInChildren<ClickPointWithoutKey>(true));
        }
    }
  
    public ClickPointWithoutKey clickUp;

    public ClickPointWithoutKey clickDown;

    public ClickPointWithoutKey clickLeft;

    public ClickPointWithoutKey clickRight;

    public Button continueGameBtn;

	public Transform buttons;

	public MobFadeWithoutKey titleMob;

	public GameObject placeHolder;

	public MobFadeWithoutKey continueGameBtnFade;
	public MobFadeWithoutKey newGameBtnFade;
	public MobFadeWithoutKey creditButtonFade;
	public MobFadeWithoutKey openingButtonFade;
	public MobFadeWithoutKey selectButtonFade;

    [SerializeField]
    Transform creditPanel;

    [SerializeField]
    Transform selectPanel;

    public GameObject tmp;

    public GameObject maku;

    public Text cheatText;

    List<DeviceGeneration> generations;

    bool limitDevice;

    /// <summary>
    /// Toggles GameManager.CHAT_MODE and keeps cheatText in step with it. The sound plays only when
    /// cheat mode is turned on, and completing the sequence again turns it back off.
    /// </summary>
    void  CheatOnFunc () {
        Debug.Log("CheatMode!!");
        if (SingletonMonoBehaviour<GameManager>.Instance.CHEAT_MODE) {
            SingletonMonoBehaviour<GameManager>.Instance.CHEAT_MODE = false;
            cheatText.gameObject.SetActive(false);
        } else {
            SingletonMonoBehaviour<GameManager>.Instance.CHEAT_MODE = true;
            cheatText.gameObject.SetActive(true);
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("act1");
        }
    }

    void Awake() {
        limitDevice = true;
    }

    void Start () {
        if (SingletonMonoBehaviour<GameManager>.Instance.CHEAT_MODE) {
            cheatText.gameObject.SetActive(true);
        } else {
            cheatText.gameObject.SetActive(false);
        }
        // Only the alpha is set to 0, so each click point keeps its colour but becomes invisible.
        foreach(ClickPointWithoutKey point in ClickPoints)
        {
            Image img = point.transform.GetComponent<Image>();
            img.color = new Color(img.color.r, img.color.g, img.color.b, 0f);
        }
		titleMob.SetTime (1, null);
		titleMob.FadeIn ();

		continueGameBtnFade.SetTime (1, null);
		newGameBtnFade.SetTime (1, MakuOffFunc);
		creditButtonFade.SetTime (1, null);
		openingButtonFade.SetTime (1, null);
		selectButtonFade.SetTime (1, null);

		// Both conditions must hold: a saved scene name to continue to, and limitDevice false.
		// Otherwise the placeholder is shown instead of the button.
		if (!string.IsNullOrEmpty(SingletonMonoBehaviour<SaveLoadManager>.Instance.data.unitySceneName) && !limitDevice) {
			continueGameBtn.gameObject.SetActive (true);
			placeHolder.SetActive (false);
		} else {
			continueGameBtn.gameObject.SetActive (false);
			placeHolder.SetActive (true);
		}

        // The list is up, up, down, down, left, right, left, right, matched against the jcIDs of
        // the four click points below. CheatOnFunc is passed as endFunc.
        JunbanObserverWithoutKey junbanObserver = new JunbanObserverWithoutKey (
           new Hashtable{
                {"idList", new List<string>{"up", "up", "down", "down", "left", "right", "left", "right"}},
                {"endFunc", new Action (CheatOnFunc)},
            }
        );

        // All four click points receive the same junbanObserver instance, so their clicks feed one
        // shared sequence.
        clickUp.SetState(
            new JunbanClickActionWithoutKey (
                new Hashtable{
                    {"target", clickUp}, 
                    {"obj", this},
                    {"jcID", "up"},
                    {"observer", junbanObserver},
                    }));

        clickDown.SetState(
            new JunbanClickActionWithoutKey (
                new Hashtable{
                    {"target", clickDown}, 
                    {"obj", this},
                    {"jcID", "down"},
                    {"observer", junbanObserver},
                }));

        clickLeft.SetState(
            new JunbanClickActionWithoutKey (
                new Hashtable{
                    {"target", clickLeft}, 
                    {"obj", this},
                    {"jcID", "left"},
                    {"observer", junbanObserver},
                }));

        clickRight.SetState(
            new JunbanClickActionWithoutKey (
                new Hashtable{
                    {"target", clickRight}, 
                    {"obj", this},
                    {"jcID", "right"},
                    {"observer", junbanObserver},
                }));

        StartTimer ();

    }

    public void MakuOffFunc () {
        maku.SetActive(false);
    }

    void Update () {
    }

    void StartTimer () {
        iTween.MoveTo (tmp, iTween.Hash ("x", 100, "time", 2f, "oncompletetarget", this.gameObject, "oncomplete", "OnCompleteTimer"));
    }

	public void OnCompleteTimer() {
		Debug.Log ("OnComplete");
		// This is the same condition as in Start, so the continue fade runs only when Start
		// activated the button.
		if (!string.IsNullOrEmpty (SingletonMonoBehaviour<SaveLoadManager>.Instance.data.unitySceneName) && !limitDevice) {
			continueGameBtnFade.FadeIn ();
		}
		newGameBtnFade.FadeIn ();
		creditButtonFade.FadeIn ();
		openingButtonFade.FadeIn ();
		selectButtonFade.FadeIn ();
	}

    /// <summary>
    /// InitPlayingData runs before the 2 second fade starts. The scene change itself waits for
    /// OnCompleteFadeOut_NewGame.
    /// </summary>
    public void OnClickNew () {
        SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE = false;
        SingletonMonoBehaviour<SaveLoadManager>.Instance.InitPlayingData();
        SingletonMonoBehaviour<TransitionManager>.Instance.FadeOut(2f, OnCompleteFadeOut_NewGame);
    }

    /// <summary>
    /// Unlike a new game there is no fade here. CONTINUE_MODE is set before NextScene is called
    /// with the saved scene name.
    /// </summary>
    public void OnClickLoad () {
        SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE = true;
        SingletonMonoBehaviour<GameManager>.Instance.NextScene(SingletonMonoBehaviour<SaveLoadManager>.Instance.data.unitySceneName);
    }

    public void OnClickCredit () {
        // The CreditPanel component is looked up from the serialized transform on every click.
        CreditPanel creditpPanel = creditPanel.GetComponent<CreditPanel>();
        creditpPanel.Show();
    }

    public void OnClickOpening() {
        SingletonMonoBehaviour<GameManager>.Instance.NextScene("Op_Novel");
    }

    /// <summary>
    /// Activating the object runs OnEnable on its components each time this is clicked.
    /// </summary>
    public void OnClickSelect() {
        selectPanel.gameObject.SetActive(true);
    }

    public void OnCompleteFadeOut_NewGame() {
        SingletonMonoBehaviour<GameManager>.Instance.NextScene("First_Game");
    }
}
