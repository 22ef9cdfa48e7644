/*
 * Abstract SimpleBase subclass adding a public DONT_SCROLL switch, false by default; LocalInit
 * only runs SimpleInit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lanvavan;

//　SimpleBaseから派生したローカルのベース
public abstract class LocalBase : SimpleBase
{
    public bool DONT_SCROLL = false;
 

    public void LocalInit()
    {

        base.SimpleInit();

  
    }
}
