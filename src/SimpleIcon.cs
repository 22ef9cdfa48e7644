/*
 * Abstract clickable icon that holds its info and slot; SetInfo renames the GameObject to the info
 * id, and MoveSlot slides the icon to another rect's anchored position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lanvavan;

public abstract class SimpleIcon : MonoBehaviour, IPointerClickHandler
{
    public SimpleInfo info;
    public int slotNumber;
    /// <summary>
    /// Set by subclasses on a long press so that the next click is ignored once.
    /// </summary>
    protected bool trigger;

    private RectTransform fromRectTrans;

    public abstract void SetImage(SimpleInfo info ,int number);
    public abstract void SetImage(SimpleInfo info);

    public abstract void OnPointerClick (UnityEngine.EventSystems.PointerEventData eventData);
    public abstract void OnLongPress();

    protected void SetInfo(SimpleInfo info)
	{
        this.info = info;
        transform.name = info.id;
	}

    //　UI Icon move
    public void MoveSlot(RectTransform toRectTrans)
    {
        fromRectTrans = GetComponent<RectTransform>();
        // The tween calls OnUpdate by name each frame with the interpolated position, moving the
        // icon over 0.5 s.
        iTween.ValueTo(gameObject, iTween.Hash("from", fromRectTrans.anchoredPosition, "to", toRectTrans.anchoredPosition, "easeType", "linear", "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "OnUpdate"));

    }
    public void OnUpdate(Vector2 position)
    {
        fromRectTrans.anchoredPosition = position;
    }
}
