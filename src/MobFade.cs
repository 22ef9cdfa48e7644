/*
 * A MobSimple image that fades in and out with iTween and saves the fade in progress under its own
 * key, so a continued game can restart an unfinished fade. SetKey stores the fade time and
 * completion callback, builds the fade key and runs the base SetKey. A fade locks area changes
 * when it starts, if a PlaceManager is in the scene. OnCompleteFade unlocks them, or VisibleOff
 * does if the fade is cut short; completion also clears the fade key, runs the callback and stores
 * the end visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using Lanvavan;


//　Fade in Out ができるやつ

public class MobFade : MobSimple, IFadeInOut
{

    string keyFadeState;
    Image image;
    Action compFunc;
    float fadeTime;

    /// <summary>
    /// Caches the Image and treats a zero alpha as hidden, storing that in visibleStatusOnAwake.
    /// </summary>
    private void Awake()
    {
        image = gameObject.GetComponent<Image>();
        if (image.color.a == 0)
        {
            visibleStatusOnAwake = false;
        }
        else
        {
            visibleStatusOnAwake = true;
        }
    }


    public void SetKey(UnityEngine.Object obj, float time = 1f, Action func = null)
    {
        compFunc = func;
        fadeTime = time;

        keyFadeState = Utils.CreateFlagKey(obj, name + "_FadeState");

        base.SetKey(obj);
    }

    public virtual void FadeIn()
    {

        // 他のクリックをできなくする
        SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyFadeState, "in");

        // FindObjectOfType checks that a PlaceManager exists before the singleton is used, so in a
        // scene without one the fade runs without locking.
        var place = (PlaceManager)UnityEngine.Object.FindObjectOfType(typeof(PlaceManager));
       
        if(place != null)
        {
            SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaChange();
        }
      



        gameObject.SetActive(true);

        // SetValue receives each tweened alpha and OnCompleteFade receives "in"; iTween finds both
        // methods by name, so renaming them stops the fade from working.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", fadeTime, "onupdate", "SetValue", "oncomplete", "OnCompleteFade", "oncompleteparams", "in"));

    }

    public void FadeOut()
    {

        // 他のクリックをできなくする
        SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyFadeState, "out");

        var place = (PlaceManager)UnityEngine.Object.FindObjectOfType(typeof(PlaceManager));

        if (place != null)
        {
            SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaChange();
        }


        // FadeOut does not activate the object and starts from alpha 1, whatever the current alpha
        // is.
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", fadeTime, "onupdate", "SetValue", "oncomplete", "OnCompleteFade", "oncompleteparams", "out"));

    }

    void SetValue(float alpha)
    {

        image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
    }
    void OnCompleteFade(string arg)
    {
        Debug.Log("<color=red>OnCompleteFade</color>");
       

        // Clearing the fade key here means a later SyncVsible does not restart this fade.
        SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyFadeState, string.Empty);

        var place = (PlaceManager)UnityEngine.Object.FindObjectOfType(typeof(PlaceManager));

        if (place != null)
        {
            SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaChange();
        }

        if (compFunc != null)
        {
            compFunc();

        }
        // Only a fade out deactivates the object; the visible flag records the end state after the
        // callback has run.
        if (arg == "out")
        {
            gameObject.SetActive(false);
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
        }
        else
        {
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);
        }


    }


    public override void VisibleOn()
    {

     
        // Showing at once clears any recorded fade, so SyncVsible does not restart it.
        SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyFadeState, string.Empty);
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);
        image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
        gameObject.SetActive(true);


    }

    public override void VisibleOff()
    {
        // A fade still running stops with the object, so its lock is released here as its end
        // would have done.
        if (!string.IsNullOrEmpty(SingletonMonoBehaviour<FlagManager>.Instance.GetStateValue(keyFadeState)))
        {
            iTween.Stop(gameObject, "value");

            var place = (PlaceManager)UnityEngine.Object.FindObjectOfType(typeof(PlaceManager));

            if (place != null)
            {
                SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaChange();
            }
        }
        SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyFadeState, string.Empty);
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);
        image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Syncs the vsible.
    /// </summary>
    public override void SyncVsible()
    {

        Debug.Log("<color=yellow>MobFade::SyncVsible</color>");

        // Applies the saved visibility first and then restarts a fade that was in progress; e.g. a
        // saved "in" with visible false hides the object, then FadeIn activates it and fades from
        // 0 to 1.
        if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
            gameObject.SetActive(true);
        }
        else
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
            gameObject.SetActive(false);
        }

        var fadeState = SingletonMonoBehaviour<FlagManager>.Instance.GetStateValue(keyFadeState);

        // An empty or null fade state matches no case, so nothing more happens.
        switch(fadeState)
        {
            case "in":
                FadeIn();
                break;
            case "out":
                FadeOut();
                break;

        }

    }

}
