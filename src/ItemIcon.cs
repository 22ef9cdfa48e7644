/*
 * An item icon that reports taps and long presses, with its info and slot, to ItemManager and
 * takes its sprite from ItemManager by info id.
 */
using UnityEngine;
using UnityEngine.UI;
using Lanvavan;

public class ItemIcon : SimpleIcon
{

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        Debug.Log("ItemIcon Click  ID >>> " + info.id);
        // The first click after OnLongPress set trigger is swallowed, so a long press does not
        // also count as a tap.
        if (trigger)
        {
            trigger = false;
            return;
        }
        SingletonMonoBehaviour<ItemManager>.Instance.OnClickIcon(info,slotNumber);

    }

    public override void OnLongPress()
    {
        trigger = true;
        SingletonMonoBehaviour<ItemManager>.Instance.OnLongPressIcon(info, slotNumber);

    }

	public override void SetImage(SimpleInfo info, int number)
	{
        SetInfo(info);
        this.slotNumber = number;

        var sp = SingletonMonoBehaviour<ItemManager>.Instance.GetSprite(info.id);
        // With no sprite for the id, the iconNoImage sprite is shown; the one-argument overload
        // below has no such fallback.
        if (sp == null)
        {
            sp = SingletonMonoBehaviour<ItemManager>.Instance.GetSprite("iconNoImage");
        }

        GetComponent<Image>().sprite = sp;
	}

    public override void SetImage(SimpleInfo info)
    {
        SetInfo(info);
        GetComponent<Image>().sprite = SingletonMonoBehaviour<ItemManager>.Instance.GetSprite(info.id);
    }
}
