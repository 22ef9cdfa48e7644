/*
 * On Start, iTween scales the object to scale on x and y over time seconds and back, linearly, in
 * a loop.
 */
using UnityEngine;

public class MobScaleLoop : MobSimple
{

    [SerializeField]
    float scale = 1.05f;


    [SerializeField]
    float time = 1.0f;

    void Start()
    {

        iTween.ScaleTo(gameObject, iTween.Hash("x", scale, "y", scale, "time", time, "looptype", "pingPong", "easetype", "linear"));

    }

    void Update()
    {

    }
}
