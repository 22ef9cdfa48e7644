/*
 * Base for Spine UI animations: Awake caches the SkeletonGraphic and treats a zero alpha as
 * hidden. The visibility methods keep the visible flag, the alpha, the object's active state and
 * the renderer in step. Subclasses set keyVisible and keyProcessed and implement SetState.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
public abstract class MobAnimeUIBase : MonoBehaviour , IVisibleOnOff
{

    protected string keyVisible;
    protected string keyProcessed;

    protected SkeletonGraphic anime;


    protected bool visibleStatusOnAwake;

    public abstract void SetState(int slotNumber, string name, bool loop = false, bool areaLock = false, bool callByContinue = false);

    protected void Awake()
    {
        Debug.Log("<color=red>MobAnimeBase::Awake()</color>");
        anime = GetComponent<SkeletonGraphic>();

        // visibleStatusOnAwake seeds the visible flag only on the first setup a subclass runs;
        // e.g. alpha 0 in the scene means hidden.
        if (anime.color.a == 0)
        {
            visibleStatusOnAwake = false;
        }
        else
        {
            visibleStatusOnAwake = true;
        }

    }

    protected virtual void Start()
    {


    }

    public void VisibleOn()
    {

        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);
        anime.color = new Color(anime.color.r, anime.color.g, anime.color.b, 1f);
        gameObject.SetActive(true);

        anime.enabled = true;


    }
    public void VisibleOff()
    {
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
        anime.color = new Color(anime.color.r, anime.color.g, anime.color.b, 0f);
        gameObject.SetActive(false);
        anime.enabled = false;
    }
    //　コンティニュー時に制御するためのもの
    public void SyncVsible()
    {
        Debug.Log("<color=green>MobAnimeUI::SyncVsible()</color>");

        // Before the keys are set there is no saved state to sync, so the current state is left as
        // it is.
        if (keyVisible == null)
        {
            return;
        }


        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
        {
            Debug.Log(" visible TRUE");
            VisibleOn();
        }
        else
        {
            Debug.Log(" visible FALSE");
            VisibleOff();
        }
    }

}
