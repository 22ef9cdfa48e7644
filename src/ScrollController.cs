/*
 * Keeps a chat ScrollRect pinned to the bottom when ChatManager reports a newly added node.
 */
using UnityEngine;

public class ScrollController : MonoBehaviour
{
    UnityEngine.UI.ScrollRect scrollRect = null;

    void Awake()
    {
        scrollRect = gameObject.GetComponent<UnityEngine.UI.ScrollRect>();
    }

    void Update()
    {
    }

    public void OnChangedScrollPosition(Vector2 position)
    {
        // The flag is cleared here, so only the first scroll change after a node is added snaps to
        // the bottom (verticalNormalizedPosition 0), and later user scrolling is left alone; the
        // position argument is unused.
        if (ChatManager.Instance.addNodeFlg )
        {
            this.scrollRect.verticalNormalizedPosition = 0f;

            ChatManager.Instance.addNodeFlg = false;
        }
    }
    
    private void UpdateScrollbarHandler(float value)
    {
        this.scrollRect.verticalNormalizedPosition = 0f;
    }

    private void CompleteScrollbarHandler()
    {
        this.scrollRect.verticalNormalizedPosition = 0f;
    }
}
