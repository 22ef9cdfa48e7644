/*
 * A MobSimple image that fades with iTween and saves nothing: SetTime sets the duration and the
 * completion callback, and the end of each fade only runs that callback.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Lanvavan;

public class MobFadeWithoutKey : MobSimple, IFadeInOut
{
    Image image;

    //　フェードにかかる時間
    float fadeTime;
    //　フェード完了後に呼ばれる関数
    Action compFunc;


    private void Awake()
    {
        image = gameObject.GetComponent<Image>();
    }

    public void SetTime(float time = 1f, Action func = null)
    {
        fadeTime = time;
        compFunc = func;

    }

    public virtual void FadeIn()
    {
        gameObject.SetActive(true);
        // SetValue and OnCompleteFade are found by name through the iTween hash; FadeIn activates
        // the object first, FadeOut does not, and neither one deactivates it.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", fadeTime, "onupdate", "SetValue", "oncomplete", "OnCompleteFade", "oncompleteparams", "in"));

    }

    public void FadeOut()
    {

        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "time", fadeTime, "onupdate", "SetValue", "oncomplete", "OnCompleteFade", "oncompleteparams", "out"));

    }

    void SetValue(float alpha)
    {

        image.color = new Color(image.color.r, image.color.g, image.color.b, alpha);
    }
    void OnCompleteFade(string arg)
    {
        Debug.Log("<color=red>OnCompleteFade</color>");

        if (compFunc != null)
        {
            compFunc();

        }

    }


}
