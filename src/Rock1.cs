/*
 * Overrides the Spine event callback to log every event it receives, with an extra log line for
 * events named "sound".
 */
using UnityEngine;
using UObject = UnityEngine.Object;
using Spine;
using Spine.Unity;

public class Rock1 : MobAnimeUI {
    protected override void EventHandler (TrackEntry trackEntry, Spine.Event e) {
        Debug.Log("<color=red>Rock1_EventHandler!</color>");
        if (e.Data.Name == "sound") {
            Debug.Log("<color=red>Play a footstep sound!</color>");
        }
    }
}
