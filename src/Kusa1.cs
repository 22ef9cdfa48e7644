/*
 * Grass animation mob that tints its Spine skeleton green after the base Start has run.
 */
using UnityEngine;
using Spine.Unity;

public class Kusa1 : MobAnimeUI {
    protected override void Start() {
        base.Start();
        SkeletonGraphic s = GetComponent<SkeletonGraphic>();
        s.Skeleton.SetColor(Color.green);
    }
}
