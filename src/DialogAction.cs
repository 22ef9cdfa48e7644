/*
 * Click action that opens the given dialog on a click, an item use or a member use.
 */
using UnityEngine;

using Lanvavan;

/// <summary>
/// Dialog action.
/// ダイアログを表示するアクション
/// </summary>
public class DialogAction : IClickState
{
    protected Dialog dialog;

    /// <param name="arg">Argument.</param>
    public DialogAction(Dialog arg)
    {
        dialog = arg;
    }

    public virtual void OnClick()
    {
        Debug.Log ( "DialogAction::OnClick()" );

        this.dialog.VisibleOn();
    }

    public virtual bool OnItemUse (Lanvavan.SimpleInfo info)
    {
        this.dialog.VisibleOn();

        // Item use and member use report false here, unlike ChangeAreaAction; the methods are
        // virtual so a subclass can change this.
        return false;
    }

    public virtual bool OnMemberUse(Lanvavan.SimpleInfo info)
    {
        this.dialog.VisibleOn();

        return false;
    }

    public void ModKey(int num)
    {
    }
}
