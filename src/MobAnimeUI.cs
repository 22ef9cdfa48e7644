/*
 * Drives a Spine SkeletonGraphic and keeps its state in FlagManager so a continued game can replay
 * an animation or jump to its end. SetKey builds the keys from the owner and the object's name and
 * subscribes to Spine's event, start and complete callbacks. On the first setup it seeds the
 * visible flag; it then replays each saved animation through SetState in continue mode and syncs
 * visibility. SetState saves the name list and a slot_loop_lock string for each animation. The
 * start and complete handlers read the lock part to lock and unlock area changes, and completion
 * runs the matching callback and marks the animation played.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using System;

public class MobAnimeUI : MobAnimeUIBase
{
    /// <summary>
    /// Names passed to SetState, ordered by their latest call, then joined with '_' and saved under
    /// keyAnimeNames.
    /// </summary>
    private List<string> animeNamesList = new List<string>();
    protected string keyStateBase;
    protected string keyPlayedBase;
    protected string keyAnimeNames;
    private Dictionary<string, Action> callBackDic;
    /// <summary>
    /// Set when a one-shot starts and cleared when a non-looping track completes; while it is set,
    /// further one-shot SetState calls return early.
    /// </summary>
    bool playing;
    RectTransform thisRect;

    protected override void Start()
    {

        Debug.Log("<color=green>MobAnimeUI::Start()</color>");
        base.Start();
        thisRect = GetComponent<RectTransform>();

    }

    /// <summary>
    /// Removes the three handlers that SetKey added, so the Spine state no longer calls into this
    /// destroyed component.
    /// </summary>
    private void OnDestroy()
    {

        print("Script was destroyed");
        anime.AnimationState.Event -= HandleEvent;
        anime.AnimationState.Start -= AnimeStartEvent;
        anime.AnimationState.Complete -= AnimeCompleteEvent;
    }

    public void SetKey(UnityEngine.Object obj ,Dictionary<string, Action> callBacks = null)
    {

        Debug.Log("<color=green>MobAnimeUI::SetKey</color>");

        //　ステイトの状態を保存するキー
        keyStateBase = Utils.CreateFlagKey(obj, name + "_State");
        keyVisible = Utils.CreateFlagKey(obj, name + "_Visible");
        keyProcessed = Utils.CreateFlagKey(obj, name + "_Processed");

        //　何らかの理由で破棄されるのでステイトを復活させるキー
        keyAnimeNames = Utils.CreateFlagKey(obj, name + "_AnimeNames");

        //　すでにアニメしたかどうか判定用キー
        keyPlayedBase = Utils.CreateFlagKey(obj, name + "_Played");

        callBackDic = callBacks;          // アニメ終了時のコールバックのペア


        anime.AnimationState.Event += HandleEvent;
        anime.AnimationState.Start += AnimeStartEvent;
        anime.AnimationState.Complete += AnimeCompleteEvent;

        // keyProcessed marks that setup has run once; only that first SetKey copies the
        // alpha-based visibility from Awake into the visible flag, and later calls keep the saved
        // flag.
        if (!SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyProcessed))
        {

            //　最初の設定
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyProcessed, true);
            //　表示状態の設定
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, visibleStatusOnAwake);


        }

        char[] delimiterChars = { '_' };

        // Each saved name has a state string such as "0_False_True", which reads back as slot 0,
        // no loop, area lock on, and is replayed with callByContinue set.
        var animesState = SingletonMonoBehaviour<FlagManager>.Instance.GetStateValue(keyAnimeNames);
        if (animesState != null)
        {
            var animes = animesState.Split(delimiterChars);

            foreach (var anme in animes)
            {
                var txt = SingletonMonoBehaviour<FlagManager>.Instance.GetStateValue(keyStateBase + "_" + anme);
                if(txt != null)
                {
                    //　値を戻す
                    Debug.Log(txt);
                    String[] words = txt.Split(delimiterChars);


                    int slotNumber;
                    bool loop;
                    bool areaLock;

                    slotNumber = int.Parse(words[0]);

                    if (words[1] == "True") loop = true;
                    else loop = false;

                    if (words[2] == "True") areaLock = true;
                    else areaLock = false;

                    SetState(slotNumber, anme, loop, areaLock, true);
                   
                }

               

            }
        }

        SyncVsible();



    }
    //　裏テク
    protected void HandleEvent(TrackEntry trackEntry, Spine.Event e)
    {

        // Events reach EventHandler only until completion marks the animation played; SetState
        // clears that mark before each new play that is not a continue replay.
        var animePlayed = SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyPlayedBase + "_" + trackEntry.animation.name);

        if (animePlayed) return;
        EventHandler(trackEntry, e);


    }
    /// <summary>
    /// Empty hook for subclasses to react to Spine events that pass the played check.
    /// </summary>
    protected virtual void EventHandler(TrackEntry trackEntry, Spine.Event e)
    {

    }

    protected void AnimeStartEvent(TrackEntry trackEntry)
    {

        var animePlayed = SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyPlayedBase + "_" + trackEntry.animation.name);

        if (animePlayed) return;

        Debug.Log("<color=green>AnimeStartEvent</color>" + keyStateBase + "_" + trackEntry.animation.name + " slot > " + trackEntry.TrackIndex);


        // The lock part is the third '_' field of the saved state, e.g. "1_False_True" gives
        // "True"; with no saved state lockFlag stays empty and nothing is locked.
        var text = SingletonMonoBehaviour<FlagManager>.Instance.GetStateValue(keyStateBase + "_" + trackEntry.animation.name);

        string lockFlag = string.Empty;

        if (!string.IsNullOrEmpty(text))
        {

            char[] delimiterChars = { '_' };

            String[] words = text.Split(delimiterChars);
            lockFlag = words[2];
        }




        if (lockFlag == "True")
        {

            SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaChange();
        }



    }
    protected void AnimeCompleteEvent(TrackEntry trackEntry)
    {

        var animePlayed = SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyPlayedBase + "_" + trackEntry.animation.name);

        if (animePlayed) return;

        Debug.Log("<color=green>AnimeCompleteEvent</color> : " + keyStateBase + "_" + trackEntry.animation.name + " slot > " + trackEntry.TrackIndex);


        var text = SingletonMonoBehaviour<FlagManager>.Instance.GetStateValue(keyStateBase + "_" + trackEntry.animation.name);

        string lockFlag = string.Empty;


        if (!string.IsNullOrEmpty(text))
        {

            char[] delimiterChars = { '_' };

            String[] words = text.Split(delimiterChars);
            lockFlag = words[2];
        }
            
       



        if (lockFlag == "True")
        {

            // Mirrors the start handler: an animation saved with lock True unlocks here what its
            // start locked.
            SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaChange();
        }


        if (callBackDic != null)
        {
            foreach (var pair in callBackDic)
            {
                Debug.Log("pair.Key >> " + pair.Key);
                if (pair.Key == trackEntry.animation.name)
                {
                    //　事前設定したコールバックを実行します
                    pair.Value();

                    break;
                }
            }
        }
        // A loop completes each cycle while it goes on, so only a one-shot ends the playing guard.
        if (!trackEntry.Loop)
        {
            playing = false;
        }

        // Marking the animation played mutes its later event, start and complete handling until
        // SetState clears the mark.
        SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyPlayedBase + "_" + trackEntry.animation.name, true);

    }

    public void OnUpdate(Vector2 position)
    {
        SingletonMonoBehaviour<PlaceManager>.Instance.SetPlaceContentRectTransform(position);
    }

    /// <summary>
    /// Records the name as the most recent and saves the list, then plays: loops start at once,
    /// while a one-shot is dropped if another one-shot is playing. For example, a list A_B becomes
    /// B_A after SetState with A.
    /// </summary>
    public override void SetState(int slotNumber, string name, bool loop = false, bool areaLock = false, bool callByContinue = false)
    {
        Debug.Log(string.Empty);

        Debug.Log("<color=red>MobObjectAnimeUI::SetState </color> " + name);

        Debug.Log(string.Empty);

        //　保存用の記録
        if (animeNamesList.Contains(name))
        {
            animeNamesList.Remove(name);
        }
        //　むりやり最後に入れる
        animeNamesList.Add(name);

        var anims = animeNamesList.ToArray();
        SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyAnimeNames, string.Join("_", anims));

        Debug.Log(" Anime Names ... " + string.Join("_", anims));



        if (!loop)
        {

            // A one-shot asked for while another is playing returns here before its state is
            // saved, so it is neither played now nor restored later.
            if (playing)
            {
                var str = "<color=green>(´・ω・`)再生中！！ 帰る！！！</color> " + name ;
                    Debug.Log(str);
                return;
            }

            //　値を保存しています


            SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyStateBase + "_" + name, slotNumber.ToString() + "_" + loop.ToString() + "_" + areaLock.ToString());


            // In continue mode an animation already marked played is set and moved to its end,
            // which shows its final pose without playing it or setting playing.
            if (callByContinue)
            {


                //　コンティニューモードが有効な場合で、かつ再生済みの場合

                if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyPlayedBase + "_" + name))
                {

                    var str = "<color=green>(´・ω・`)コンティニューモードでplayed</color> " + name;
                    Debug.Log(str);

                    var final = anime.AnimationState.SetAnimation(slotNumber, name, loop);
                    Debug.Log("track.TrackTime > " + final.TrackTime);
                    // TrackTime at AnimationEnd puts the pose on the last frame, and an infinite
                    // trackEnd keeps the entry from ending; e.g. a 2 s clip is held at 2 s.
                    final.TrackTime = final.AnimationEnd;
                    final.trackEnd = Mathf.Infinity;
                }
                //　コンティニューモードが有効な場合で、かつ未再生時
                else
                {

                var str = "<color=green>(´・ω・`)コンティニューモードでの再生</color> slotNum: " + slotNumber + " name: " + name;
                    Debug.Log(str);

                    // Clearing the played mark and then the slot lets the handlers treat this as a
                    // fresh play and stops whatever was running on that slot.
                    SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyPlayedBase + "_" + name, false);
                    anime.AnimationState.ClearTrack(slotNumber);

                    anime.AnimationState.SetAnimation(slotNumber, name, loop);
                    playing = true;
                }

            }
            else
            {
                var str = "<color=green>(´・ω・`)再生</color> slotNum: " + slotNumber + " name: " + name;
                    Debug.Log(str);
                //　プレイ済みフラグを事前に解除しておきます

                SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyPlayedBase + "_" + name, false);
                anime.AnimationState.ClearTrack(slotNumber);

                anime.AnimationState.SetAnimation(slotNumber, name, loop);
                playing = true;

            }



        }
        else
        {

            // Loops skip the playing guard and the slot clear and do not set playing, so they
            // neither wait for one-shots nor block them.
            SingletonMonoBehaviour<FlagManager>.Instance.SetStateValue(keyStateBase + "_" + name , slotNumber.ToString() + "_" + loop.ToString() + "_" + areaLock.ToString());

            anime.AnimationState.SetAnimation(slotNumber, name, loop);




        }

    }
}
