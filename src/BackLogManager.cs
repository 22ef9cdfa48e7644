/*
 * Keeps a scrolling backlog of past novel lines and switches the NovelCanvas between the backlog
 * window and the main text window. Once the NovelCanvas scene has loaded, StartAfterInit looks up
 * the UI objects by name and ends by calling Hide, so play begins in main-window mode. Show raises
 * backlogMode and hides the main text, then after a short delay scrolls the log and brings the
 * backlog window to the front. Hide reverses this. Other components read the public backlogMode
 * flag to ignore input and pause text typing while the backlog is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// BackLog manager.
/// </summary>
public class BackLogManager : SingletonMonoBehaviour<BackLogManager>
{
    /// <summary>
    /// MenuButton の Transform
    /// </summary>
    Transform menuButton;

    /// <summary>
    /// BackLog Text
    /// </summary>
    Text backlogText;

    Transform backlogWindow;

    Transform mainWindow;

    Button returnButton;

    NovelInputGesture ges;

    Scrollbar bar;

    [HideInInspector]
    public bool backlogMode = false;
    

    public void Awake()
    {
        // Only the instance the singleton base reports survives, and any duplicate component is
        // destroyed, so all backlog text goes to one place.
        if ( this != SingletonMonoBehaviour<BackLogManager>.Instance )
        {
            Destroy( this );
            return;
        }
    }

    void Start()
    {
        StartCoroutine( "StartAfterInit" );
    }

    IEnumerator StartAfterInit()
    {
        // The objects found below live in the NovelCanvas scene, so this waits frame by frame
        // until it loads; GameObject.Find returns null before that.
        while (!SceneManager.GetSceneByName ("NovelCanvas").isLoaded)
            yield return null;

        GameObject obj = GameObject.Find ("MenuButton");
        this.menuButton = obj.transform;

        GameObject backLogTextObj = GameObject.Find ("BackLogText");
        this.backlogText = backLogTextObj.GetComponent<Text> ();

        this.backlogWindow = GameObject.Find ("BackLogWindow").transform;

        this.mainWindow = GameObject.Find ("MainWindow").transform;

        this.ges = this.mainWindow.Find("MainText").GetComponent<NovelInputGesture> ();

        this.returnButton = this.backlogWindow.Find ("ReturnButton").GetComponent<Button> ();

        this.returnButton.onClick.AddListener(() => this.Hide());

        GameObject barObj = GameObject.Find ("Scrollbar Vertical");

        this.bar = barObj.GetComponent<Scrollbar> ();

        this.Hide ();
    }

    void Update()
    {
    }

    /// <summary>
    /// Appends the back log.
    /// </summary>
    /// <param name="text">Text.</param>
    public void AppendBackLog(string text)
    {
        // Text is appended as given with no separator added, so callers supply the spacing between
        // lines.
        this.backlogText.text += text;
    }

    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show()
    {
        this.backlogMode = true;
        
        SingletonMonoBehaviour<TextControllManager>.Instance.UnvisibleText();

        StartCoroutine ("AdjustScrollPosition");
    }

    IEnumerator AdjustScrollPosition()
    {
        // The 0.1 second wait lets the layout absorb newly appended text before the scrollbar is
        // set; with a vertical Scrollbar's default bottom-to-top direction, value 0 is the bottom,
        // where the newest lines are.
        yield return new WaitForSeconds( 0.1f );
        
        this.bar.value = 0;

        this.backlogWindow.SetAsLastSibling ();
        
        this.returnButton.gameObject.SetActive (true);
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public void Hide()
    {
        SingletonMonoBehaviour<TextControllManager>.Instance.VisibleText ();

        // In a UI canvas, sibling order decides drawing order, so moving the main window and then
        // the menu button last draws them above the backlog window.
        this.mainWindow.SetAsLastSibling ();

        this.menuButton.SetAsLastSibling ();

        this.returnButton.gameObject.SetActive (false);

        this.backlogMode = false;
    }
}
