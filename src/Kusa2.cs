/*
 * Grass animation mob like Kusa1, but it tints its Spine skeleton light blue, RGB 0.2, 0.6, 1.0,
 * after base Start.
 */
using UnityEngine;
using Spine.Unity;

public class Kusa2 : MobAnimeUI {
    protected override void Start() {
        base.Start();
        SkeletonGraphic s= GetComponent<SkeletonGraphic>();
        s.Skeleton.SetColor(new Color(0.2f,0.6f,1f));
    }
}
