/*
 * Click action that moves the player to another place, scene or local area, built from a parameter
 * table. The constructor unpacks the table once. OnClick checks the area lock, plays the optional
 * sound effect and dispatches on the area type to the matching PlaceManager call. Item use and
 * member use run the same click and report true.
 */
using System.Collections;

using UnityEngine;
using Lanvavan;

/// <summary>
/// Change area action.
/// 場所を移動するボタンにふられた機能
/// </summary>
public class ChangeAreaAction : IClickState
{
    private Util.ChangeAreaType type;

    private string place;

    private string scene;

    private string local;

    private float  xPos;

    private string sound;

    /// <summary>
    /// Each entry is cast directly: a Hashtable gives null for an absent key, which is fine for the
    /// strings, but unboxing null for "type" or "xPos" throws.
    /// </summary>
    public ChangeAreaAction(Hashtable parameters)
    {
        place = (string)parameters ["place"];
        scene = (string)parameters ["scene"];
        local = (string)parameters ["local"];
        sound = (string)parameters ["sound"];
        type  = (Util.ChangeAreaType)parameters ["type"];
        xPos  = (float)parameters["xPos"];
    }

    public void OnClick()
    {
        Debug.Log ( "ChangeAreaAction::OnClick()" );

        // While PlaceManager's areaLockFlg is set, the click does nothing at all, not even the
        // sound effect.
        if (PlaceManager.Instance.areaLockFlg) return;

        if (sound != null)
        {
            SoundManager.Instance.PlaySe (sound, 1.0f, -1);
        }
            
        switch (type)
        {
            case Util.ChangeAreaType.place:
                PlaceManager.Instance.ChangePlace (place , scene ,xPos );
                break;
            case Util.ChangeAreaType.scene:
                PlaceManager.Instance.ChangeScene (scene , local ,xPos );
                break;
            case Util.ChangeAreaType.local:
                // 第3引数は移動をフェードインアウトで行うかどうか
                PlaceManager.Instance.ChangeLocal (local,xPos,false);
                break;
        }
    }

    public bool OnItemUse (Lanvavan.SimpleInfo info )
    {
        OnClick ();

        return true;
    }

    public bool OnMemberUse(Lanvavan.SimpleInfo info )
    {
        OnClick ();

        return true;
    }
    public void ModKey(int num)
    {
    }
}
