/*
 * A member icon that sends taps and long presses, with its info and slot, to MemberManager and
 * takes its sprite from MemberManager by info id.
 */
using UnityEngine;
using UnityEngine.UI;
using Lanvavan;

public class MemberIcon : SimpleIcon
{

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // A click that comes right after OnLongPress set trigger is swallowed once, so a long
        // press does not also count as a tap.
        if (trigger)
        {
            trigger = false;
            return;
        }
        SingletonMonoBehaviour<MemberManager>.Instance.OnClickIcon(info,slotNumber);


    }

    public override void OnLongPress()
    {
        trigger = true;
        SingletonMonoBehaviour<MemberManager>.Instance.OnLongPressIcon(info, slotNumber);

    }

	public override void SetImage(SimpleInfo info, int number)
	{
        SetInfo(info);
        this.slotNumber = number;

        var sp = SingletonMonoBehaviour<MemberManager>.Instance.GetSprite(info.id);
        // A missing sprite falls back to iconNoImage here, but not in the one-argument overload
        // below.
        if (sp == null)
        {
            sp = SingletonMonoBehaviour<MemberManager>.Instance.GetSprite("iconNoImage");
        }

        GetComponent<Image>().sprite = sp;
	}

    public override void SetImage(SimpleInfo info)
    {
        SetInfo(info);
        GetComponent<Image>().sprite = SingletonMonoBehaviour<MemberManager>.Instance.GetSprite(info.id);
    }
}
