/*
 * Runs the chat window from scripted chat data. Init loads a JSON resource into a table of line
 * arrays keyed by id, and finds the window's UI objects. StartChat picks a chat by key, may tween
 * the place view to a target first, then hands the lines to DoKaiwa, which runs one line per call;
 * SkipKaiwa runs all remaining lines at once. Each line gets its $key$ keywords replaced, is
 * recorded in chatQueue, is split on ':' and is sent by its first field to the matching
 * ICommandChat handler. A line with no matching handler is written as a plain action. Handlers
 * call back into the singleton, which adds text nodes under the scroll view's content object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lanvavan;
using System;
using System.Text.RegularExpressions;
using MiniJSON;

namespace Lanvavan {
    
    /// <summary>
    /// Writes field 1 as a plain action line; for "normal:text:more" only "text" is written,
    /// because the line is split at every colon.
    /// </summary>
    public class CommandChatNormal : ICommandChat {
        public string Tag {
            get { return "normal"; }
        }
        public void Command(string[] command) {
            SingletonMonoBehaviour<ChatManager>.Instance.WriteAction(command[1]);
        }
    }

    /// <summary>
    /// Field 1 goes to the chat log and also to MessageManager.ShowMessage; WithMessageChatMessage
    /// and UseWithMessageChatMessage build these lines by adding the "withMes:" prefix.
    /// </summary>
    public class CommandChatNormalWithMes : ICommandChat {
        public string Tag {
            get { return "withMes"; }
        }
        public void Command(string[] command) {
            SingletonMonoBehaviour<ChatManager>.Instance.WriteActionWithMessage(command[1]);
        }
    }

    public class CommandChatRemoveItem : ICommandChat {
        public string Tag {
            get { return "removeItem"; }
        }
        /// <summary>
        /// Field 1 is the item id and field 2 the action text, so the line needs at least three
        /// fields. In continue mode the inventory is left alone and only the text is written; an
        /// empty field 2 adds no node, because WriteAction skips empty text.
        /// </summary>
        public void Command(string[] command) {            
            if (!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE) {
                SingletonMonoBehaviour<ItemManager>.Instance.RemoveIconById(command[1]);
            }
            SingletonMonoBehaviour<ChatManager>.Instance.WriteAction(command[2]);
        }
    }

    public class CommandChatRemoveMember : ICommandChat {
        public string Tag {
            get { return "removeMember"; }
        }
        /// <summary>
        /// Same layout as removeItem, but acts on the member list: field 1 is the member id and
        /// field 2 the text.
        /// </summary>
        public void Command(string[] command) {            
            if (!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE) {
                SingletonMonoBehaviour<MemberManager>.Instance.RemoveIconById(command[1]);
            }
            SingletonMonoBehaviour<ChatManager>.Instance.WriteAction(command[2]);
        }
    }

    public class CommandChatSay : ICommandChat {
        public string Tag {
            get { return "say"; }
        }
        /// <summary>
        /// Layout "say:id:message[:shake]". The optional fourth field is read by catching the
        /// out-of-range index. Only the exact value "shake" shakes the chat window, and never in
        /// continue mode; e.g. "say:a:Hello:shake" writes the speech and shakes the window.
        /// </summary>
        public void Command(string[] command) {
            string id = command[1];
            string message = command[2];
            string arg;
            try {
                arg = command[3];
            } catch (IndexOutOfRangeException) {
                arg = string.Empty;
            }
            SingletonMonoBehaviour<ChatManager>.Instance.SayChatWindow(id, message);
            if (!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE && arg == "shake") {
                SingletonMonoBehaviour<EffectManager>.Instance.ShakeV();
            }
        }
    }

    public class CommandChatSetItem : ICommandChat {
        public string Tag {
            get { return "setItem"; }
        }
        /// <summary>
        /// Adds the item in field 1 without its usual message, except in continue mode, then writes
        /// field 2 as the action text.
        /// </summary>
        public void Command(string[] command) {
            if (!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE) {
                SingletonMonoBehaviour<ItemManager>.Instance.SetItemByIdWithNoMessage(command[1], true);
            }
            SingletonMonoBehaviour<ChatManager>.Instance.WriteAction(command[2]);
        }
    }
    
    public class CommandChatSound : ICommandChat {
        public string Tag {
            get { return "sound"; }
        }
        /// <summary>
        /// Layout "sound:wav[:volume[:say|normal[:field4[:field5[:shake]]]]]"; missing fields
        /// become empty strings. With "say", fields 4 and 5 are the speaker id and the message;
        /// with "normal", field 4 is the action text. For example, "sound:door:0.5:normal:It opens"
        /// plays "door" at 0.5 and writes "It opens".
        /// </summary>
        public void Command(string[] command) {
            string wav = command[1];            
            string count;
            try {
                count = command[2];
            } catch (IndexOutOfRangeException) {
                count = string.Empty;
            }
            string tag;
            try {
                tag = command[3];
            } catch (IndexOutOfRangeException) {
                tag = string.Empty;
            }
            string tag2;
            try {
                tag2 = command[4];
            } catch (IndexOutOfRangeException) {
                tag2 = string.Empty;
            }
            string tag3;
            try {
                tag3 = command[5];
            } catch (IndexOutOfRangeException) {
                tag3 = string.Empty;
            }
            string shake;
            try {
                shake = command[6];
            } catch (IndexOutOfRangeException) {
                shake = string.Empty;
            }
            // The volume is parsed with the invariant culture, so "0.5" works in any locale; an
            // empty or unparsable field falls back to 1.0.
            float vol;
            try {
                vol = float.Parse(count, System.Globalization.CultureInfo.InvariantCulture);
            } catch {
                vol = 1.0f;
            }
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(wav, vol, -1);
            if (tag == "say") {
                SingletonMonoBehaviour<ChatManager>.Instance.SayChatWindow(tag2, tag3);
            } else if (tag == "normal") {
                SingletonMonoBehaviour<ChatManager>.Instance.WriteAction(tag2);
            }
            if (!SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE && shake == "shake") {
                SingletonMonoBehaviour<EffectManager>.Instance.ShakeV();
            }
        }
    }

    

    public class CommandChatSys : ICommandChat {
        public string Tag {
            get { return "sys"; }
        }
        /// <summary>
        /// Writes field 1 in the system colour.
        /// </summary>
        public void Command(string[] command) {
            SingletonMonoBehaviour<ChatManager>.Instance.WriteSystemAction(command[1]);
        }
    }

}
    /// <summary>
    /// Singleton reached through SingletonMonoBehaviour&lt;ChatManager&gt;.Instance; any further
    /// instance removes itself in Awake.
    /// </summary>
    public class ChatManager : SingletonMonoBehaviour<ChatManager> {
        /// <summary>
        /// Handlers in lookup order. LoadCommand takes the first handler whose Tag equals the
        /// line's first field, so a later handler with a duplicate tag is never reached.
        /// </summary>
        private readonly List<ICommandChat> m_commandList;
        
        /*
         * Nodeリスト操作キュー
         */
        public FixedSizeQueue<RectTransform> chatNodeQueue;

        /*
		 * Chatのprefab
		 */

        public RectTransform nodeSayHuman1_Prefab;
        /// <summary>
        /// Used for every action line; its child "Message" must hold a Text component.
        /// </summary>
        public RectTransform nodeWriteActionPrefab;

        /*
		 * Chatオブジェクト管理用
		 */

        private GameObject content;

        /// <summary>
        /// Scroll view of ChatWindow; a verticalNormalizedPosition of 0 is the bottom and 1 is the
        /// top.
        /// </summary>
        private ScrollRect scrollRect;

        /// <summary>
        /// Shown by ChatBtnOn and hidden by ChatBtnOff.
        /// </summary>
        private GameObject chatOnMark;

        /*
		 * ChatFile読み取り用
		 */

        [HideInInspector]
        public ChatState chatState;
        /// <summary>
        /// Reset to empty at each chat start, so a speaker from an earlier chat never counts as the
        /// previous one.
        /// </summary>
        private string lastSayCharId;
        /// <summary>
        /// The chatState.counter value at the previous speech; CheckSameCharacterSay measures the
        /// gap from it.
        /// </summary>
        private int lastSayCharHojiCounter;

        /*
		 * チャットの内容修正があった時に動く内容を記述したDictionary
		 */
        private Dictionary<string, Action> chatFuncDic;
		
		/// <summary>
		/// History of every executed line, stored after keyword replacement.
		/// </summary>
		public FixedSizeQueue<string> chatQueue;

        /*
		 * カラー
		 */
        private Color keyColor;
        private Color systemColor;
        private Color normalColor;        

        /*
		 * ChatデータJSON
		 */
        private Dictionary<string, ChatInfo> chatData;

        /*
		 * シナリオ表示制御フラグ
		 */
        [HideInInspector]
		public bool addNodeFlg;

        /// <summary>
        /// True from ChatBtnOn until ChatBtnOff, which covers the time a chat still has lines left.
        /// </summary>
        [HideInInspector]
        public bool chatNow;

        /*
		 * 初期化完了フラグ
		 */
        private bool completeInit;

        /// <summary>
        /// Set once StartAfterInit has finished, including any resumed chat; other code can poll
        /// it.
        /// </summary>
        public bool completeStart;

        /// <summary>
        /// Tween durations in seconds, indexed by the distance level in StartChat: 0 for the
        /// longest scroll, 2 for the shortest.
        /// </summary>
        private float[] TWEEN_TIME_TABLE;


        /// <summary>
        /// Runs when Unity creates the component, before Awake, so the handler list and collections
        /// already exist when Init and the handlers use them.
        /// </summary>
        public ChatManager() {
            var list = new List<ICommandChat>();

            list.Add(new CommandChatCheatEye());
            list.Add(new CommandChatKey());
            list.Add(new CommandChatMob());
            list.Add(new CommandChatMobAnimeState());
            list.Add(new CommandChatMobAnimeVisible());
            list.Add(new CommandChatNormal());
            list.Add(new CommandChatNormalWithMes());
            list.Add(new CommandChatRemoveItem());
            list.Add(new CommandChatRemoveMember());
            list.Add(new CommandChatSay());
            list.Add(new CommandChatSetItem());
            list.Add(new CommandChatSound());
            list.Add(new CommandChatSys());

            m_commandList = list;

            chatNodeQueue = new FixedSizeQueue<RectTransform>();
            chatFuncDic = new Dictionary<string, Action>();

			chatQueue = new FixedSizeQueue<string> ();

            keyColor = Color.green;
            systemColor = Color.yellow;
            normalColor = Utils.CreateColorByString("d2d2d2");

            TWEEN_TIME_TABLE = new float[] { 0.5f, 0.3f, 0.1f };
        }
        public void Awake() {
            // A duplicate removes only this component and skips Init.
            if (this != SingletonMonoBehaviour<ChatManager>.Instance) {
                Destroy(this);
                return;
            }
            StartCoroutine("Init");
        }

        IEnumerator Init() {
            //UICanvasがロードされるのを待機
            while (!SceneManager.GetSceneByName("UICanvas").isLoaded) {
                yield return null;
            }
            //チャットデータの読み込み
            TextAsset textAsset =  Resources.Load("Data" + SingletonMonoBehaviour<SystemMessageManager>.Instance.commonDataPath + "/chat") as TextAsset;
            string jsonText = textAsset.text;
            //List型へキャスト
            IList resultList = Json.Deserialize(jsonText) as IList;
            //初期化
            clearInfo();
            //取ってきた分解析
            IEnumerator e = resultList.GetEnumerator();
            // The JSON is an array of objects, each with an "id" string and a "com" array of
            // strings. Each object becomes a ChatInfo keyed by its id, and a repeated id
            // overwrites the earlier entry.
            try {
                while (e.MoveNext()) {
                    IDictionary dic = (IDictionary)e.Current;
                    string key = (string)dic["id"];
                    IList comIlist = (IList)dic["com"];
                    List<string> comList = new List<string>();
                    foreach (string line in comIlist) {
                        comList.Add(line);
                    }
                    ChatInfo info = new ChatInfo(key, comList.ToArray());
                    chatData[key] = info;
                }
            } finally {
                IDisposable disposable = e as IDisposable;
                if (disposable != null) {
                    disposable.Dispose();
                }
            }

            Resources.UnloadAsset(textAsset);

            // The objects are found by name once the UICanvas scene is loaded: ChatWindow needs a
            // Viewport/Content child and a ScrollRect, and UI needs a ChatOnMark child.
            GameObject chatWindow = GameObject.Find("ChatWindow");
            Transform viewport = chatWindow.transform.Find("Viewport");
            content = viewport.Find("Content").gameObject;
            scrollRect = chatWindow.GetComponent<ScrollRect>();
            GameObject UIGameObj = GameObject.Find("UI");
            chatOnMark = UIGameObj.transform.Find("ChatOnMark").gameObject;

            // Set last, so StartAfterInit, which polls this flag, sees both the data and the UI
            // references ready.
            completeInit = true;
        }


        /*
		 * Chatコマンドリーダー
		 */
        private bool LoadCommand(string[] fields) {
            //ドキュメントにあることを確認する
            foreach(ICommandChat command in m_commandList) {
                // fields[0] is the text before the first ':'. A string with no colon still has one
                // element, so this index is always valid.
                if(command.Tag == fields[0]) {
                    //実在する
                    Debug.Log("実在するCommand >> " + fields);
                    // The handler gets the whole field array, with the tag at index 0, so its own
                    // fields start at index 1.
                    command.Command(fields);
                    return true;
                }
            }
            // False makes ExecuteChatString write the line as plain text.
            return false;
        }


        // Use this for initialization
        void Start() {
            Debug.Log("********** ChatManager :: Start() ");
            // StartAfterInit polls completeInit, because Init may still be waiting for the
            // UICanvas scene.
            StartCoroutine("StartAfterInit");
        }

        /// 初期化後
        private IEnumerator StartAfterInit() {
            Debug.Log("<color=blue>StartAfterInit::StartChangePlace  </color>");
            Debug.Log("<color=blue>" + SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE + "</color>");
            while (!completeInit) {
                yield return null;
            }
            Debug.Log("CONTINUE_MODE :: <color=blue>" + SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE + "</color>");
            // In continue mode, a chat saved in FlagManager with a non-empty key is started again
            // with its saved counter. DoKaiwa returns at once in continue mode, so this restores
            // the state, the scroll and the chat mark without running a line.
            ChatState state = SingletonMonoBehaviour<FlagManager>.Instance.GetChatState();
            if (SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE && state != null) {                
                Debug.Log("チャットステートがフラグマネージャに存在");
                if (!string.IsNullOrEmpty(state.key)) {
                    Debug.Log(">>>>>" + state.key);
                    StartChat(state);
                    
                }
            }
            completeStart = true;
        }



        public void clearInfo() {
            // Replaces the whole table; Init calls it before parsing, so entries are never merged
            // with older data.
            chatData = new Dictionary<string, ChatInfo>();
        }


        public void ChatBtnOn() {
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("chaton");
            chatNow = true;
            chatOnMark.SetActive(true);
        }

        public void ChatBtnOff() {
            chatNow = false;
            chatOnMark.SetActive(false);
        }

        /// <summary>
        /// Registers the action that runs when the chat with key name ends, through DoKaiwa or
        /// SkipKaiwa. A null action is ignored. Dictionary.Add throws for a name that is already
        /// registered, so each key takes only one action.
        /// </summary>
        public void AddChatFunc(string name, Action action) {
            if (action == null) {
                return;
            }
            chatFuncDic.Add(name, action);
        }

        /// <summary>
        /// iTween onupdate callback: gets the tweened anchored position each frame and applies it
        /// to the place content.
        /// </summary>
        public void OnUpdate(Vector2 position) {
            SingletonMonoBehaviour<PlaceManager>.Instance.SetPlaceContentRectTransform(position);            
        }
        
        /// <summary>
        /// iTween oncomplete callback, given the state through oncompleteparams; the chat starts
        /// once the scroll has ended.
        /// </summary>
        public void OnComplete(ChatState state) {
            StartChat2(state);
        }

        public void StartChat(ChatState state) {
            if (state == null) {
                return;
            }
            Debug.Log(" StartChat  >>> state.key >> " + state.key);
            // A chat whose small flag is set has already finished (DoKaiwa and SkipKaiwa set it),
            // so it does not run again.
            if (SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(state.key)) {
                //ここでの小チャットフラグが既に起動しているかどうか
                return;
            }
            SingletonMonoBehaviour<PlaceManager>.Instance.LockAreaByChat();
            // The area is locked and the state saved before any tween, so the saved state already
            // holds this chat during the scroll.
            SingletonMonoBehaviour<FlagManager>.Instance.SetChatState(state);
            // An aimPosX of float.MaxValue means there is no scroll target, and the chat starts at
            // once.
            if(state.aimPosX != float.MaxValue) {
                RectTransform rectTransform = SingletonMonoBehaviour<PlaceManager>.Instance.GetPlaceContentRectTransform();
                Vector2 pos = rectTransform.anchoredPosition;
                // The content moves opposite to the aim point: the target x is the negated
                // aimPosX, clamped to [-320, 320]. For example, aimPosX -400 gives 400, which is
                // clamped to 320.
                float aimPosX = -state.aimPosX;
                if(aimPosX> 320f) {
                    aimPosX = 320f;
                }else if(aimPosX<-320f) {
                    aimPosX = -320f;
                }
                Vector2 aimPos = new Vector2(aimPosX, pos.y);
                //目標地点は画面の端から端まで
                float distance = Vector2.Distance(pos, aimPos);
                int level;
                if(distance > 240f) {
                    level = 0;
                }else if(distance > 120f) {
                    level = 1;
                }else {
                    level = 2;
                }

                float tweenTime = TWEEN_TIME_TABLE[level];

                iTween.ValueTo(
                        this.gameObject,
                        iTween.Hash(
                                "from", pos,
                                "to", aimPos,
                                "easeType", "linear",
                                "time", tweenTime,
                                "onupdatetarget", this.gameObject,
                                "onupdate", "OnUpdate",
                                "oncomplete", "OnComplete",
                                "oncompleteparams", state
                 )
            );
            } else {
                StartChat2(state);
            }
        }

        /// <summary>
        /// Resets speaker tracking, loads the lines, shows the mark and runs the first line. On the
        /// very first chat it also sets TUTORIAL_CHAT_FIRST and starts the chat tutorial if a
        /// TutorialManager is in the scene.
        /// </summary>
        private void StartChat2(ChatState state) {
            lastSayCharId = string.Empty;
            SetChatState(state);
            ChatBtnOn();
            DoKaiwa();
            if (!SingletonMonoBehaviour<FlagManager>.Instance.GetBigFlag("TUTORIAL_CHAT_FIRST")) {
                SingletonMonoBehaviour<FlagManager>.Instance.SetBigFlag("TUTORIAL_CHAT_FIRST", true);
                //初回チャットチュートリアルは自分に対して行う
                TutorialManager tutorialManager = (TutorialManager)FindObjectOfType(typeof(TutorialManager));
                if (tutorialManager) {
                    Debug.Log("ChatTutorialOn!!");
                    SingletonMonoBehaviour<TutorialManager>.Instance.ChatTutorialOn();
                }
            }
            Debug.Log("StartChat2 END!!");
        }

        private void SetChatState(ChatState state) {
            Debug.Log("SetChatState >>> " + state.key);
            chatState = state;
            // The lines always come from chatData and replace any on the given state, so the key
            // must exist in chatData or the indexer throws KeyNotFoundException. counter is kept,
            // so a resumed state carries on where it stopped.
            chatState.com = chatData[chatState.key].com;
        }



        
        /// <summary>
        /// Each call runs com[counter] and then advances counter; for three lines, the calls at
        /// counter 0 and 1 just run lines, and the call at 2 also ends the chat. Ending hides the
        /// mark, clears the saved state, sets the small flag so StartChat won't run the chat again,
        /// unlocks the area unless lastChat is set, and runs the action registered for the key.
        /// Nothing happens in continue mode or when there are no lines.
        /// </summary>
        public void DoKaiwa(bool skip_flg = false) {
            if (SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE) {
                Debug.Log("DoKaiwa コンティニューなので戻る");
                return;
            }
            if (chatState.com == null || chatState.com.Length == 0) {
                Debug.Log("チャットステートがNULL!");
                return;
            }
            // counter advances only after the line runs, so SayChatWindow records the index of the
            // line being shown.
            string str = chatState.com[chatState.counter];
            ExecuteChatString(str);
            //カウンタインクリメント
            chatState.counter++;
            //終了確認
            if (chatState.com.Length <= chatState.counter) {
                ChatBtnOff();
                //チャットステートを削除
                SingletonMonoBehaviour<FlagManager>.Instance.SetChatState(null);
                //Small Flag の処理
                SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(chatState.key, true);
                //lockは最終コミュニケーションの場合
                if (!chatState.lastChat) {
                    SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaByChat();
                }
                // A chat with no registered action ends here, through the caught
                // KeyNotFoundException.
                try {                    
                    Action func = chatFuncDic[chatState.key];
                    func();
                } catch (KeyNotFoundException) {
                    Debug.Log("KeyNotFoundException!");
                }
                return;
            }
        }


        /*
         * データベースからメッセージを取り出して表示する関数、シングルメッセージ用
         */
        public void SingleChatMessage(string key) {
            MessageInfo message = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(key);
            // The stored text runs as a chat line, so it may itself begin with a command tag.
            ExecuteChatString(message.message);
        }

        /*
         * データベースからメッセージを取り出して表示する関数
         */
        public bool WithMessageChatMessage(string key) {
            MessageInfo message = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(key);
            if (message == null) {
                return false;
            }
            // The prefix routes the text to CommandChatNormalWithMes; false means MessageManager
            // has no entry for the key.
            ExecuteChatString("withMes:"+message.message);
            return true;
        }

        /*
         * データベースからメッセージを取り出して表示する関数（使用時）
         */
        public bool UseWithMessageChatMessage(string key) {
            MessageInfo message = SingletonMonoBehaviour<MessageManager>.Instance.GetInfo(key);
            if (message == null) {
                return false;
            }
            // Also false when the entry has no text for use.
            if (string.IsNullOrEmpty(message.messageUse)) {
                return false;
            }
            ExecuteChatString("withMes:" + message.messageUse);
            return true;
        }

        /*KAIWA集のシナリオ機能を強化するために独立*/
        public void ExecuteChatString(string line) {
            Debug.Log("ExecuteChatString >> " + line);
            // Keywords are replaced first, so the history and the shown text both hold the
            // replaced words.
            line = CheckHensuInMessage(line);
            chatQueue.Enqueue(line);

            //Command分解
            char[] division = { ':' };
            // Every colon splits the line, so text containing a colon is spread over several
            // fields; for example, "say:a:Time: 3" shows only "Time".
            string[] fields = line.Split(division);
            
            // Fallback: with no handler for the first field, that field alone is written as a
            // normal action. "Hello" (no colon) writes "Hello"; "abc:def" with no "abc" handler
            // writes only "abc".
            if (!LoadCommand(fields)) {
                //インタフェースで実装すると遅くなる
                string[] command = new string[2];
                command[0] = "normal";
                command[1] = fields[0];
                // Runs every handler tagged "normal"; in the constructor's list that is
                // CommandChatNormal.
                foreach (ICommandChat handler in m_commandList) {
                    if(handler.Tag == command[0]) {
                        handler.Command(command);
                    }
                }
                
            }
            

        }


        /*KAIWA集のシナリオ機能を強化するために独立*/
        public void ExecuteChatStringArray(string[] lines) {
            // Dispatches each line exactly as ExecuteChatString does, then scrolls to the bottom
            // once, after the whole batch.
            foreach (string raw in lines) {
                Debug.Log("<color=red>ExecuteChatStringArray </color>" + raw);
                // $key$ substitution as in ExecuteChatString, so skipped lines show their keywords.
                string line = CheckHensuInMessage(raw);
                chatQueue.Enqueue(line);
                //Command分解
                char[] division = { ':' };
                string[] fields = line.Split(division);

                if (!LoadCommand(fields)) {
                    //実在しない
                    //いつものComandに入れてみる
                    string[] command = new string[2];
                    command[0] = "normal";
                    command[1] = fields[0];
                    //インタフェースで実装すると遅くなる
                    foreach (ICommandChat handler in m_commandList) {                        
                        if (handler.Tag == command[0]) {
                            handler.Command(command);
                        }
                    }

                }
            }
            scrollRect.verticalNormalizedPosition = 0.0f;
        }

        /// <summary>
        /// Runs every line from the current counter as one batch, then ends the chat the same way
        /// DoKaiwa's last call does. counter stays fixed during the batch, so every speech records
        /// the same counter with a gap of 0, and only a change of speaker shows a name.
        /// </summary>
        public void SkipKaiwa() {
            List<string> list = new List<string>();
            for (int i = chatState.counter; i < chatState.com.Length;i++) {
                list.Add(chatState.com[i]);
            }
            ExecuteChatStringArray(list.ToArray());
            
            // Marks the state as fully read before it is cleared from FlagManager.
            chatState.counter = chatState.com.Length;

            ChatBtnOff();
            //チャットステートを削除
            SingletonMonoBehaviour<FlagManager>.Instance.SetChatState(null);
            SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(chatState.key, true);
            //lockは最終コミュニケーションの場合
            if (!chatState.lastChat) {
                SingletonMonoBehaviour<PlaceManager>.Instance.UnlockAreaByChat();
            }
            try {
                Action func = chatFuncDic[chatState.key];
                func();
            } catch (KeyNotFoundException) {
                Debug.Log("Chat Function Dic::KeyNotFound");
            }
        }

		public MobAnimeUIBase GetMobAnimeUICurrentFromPlace(string name) {
            Debug.Log("GetMobAnimeCurrentFromPlace()  name >> " + name);
			// Transform.Find searches only direct children of PlaceManager.Local, and returns null
			// when no child has that name.
			Transform tmpTrans =  SingletonMonoBehaviour<PlaceManager>.Instance.Local.transform.Find(name);
			return tmpTrans.GetComponent<MobAnimeUIBase>();
		}


        /*
        * 同一の人物からの発言かどうか（何ホジ以内か）
        */
        private bool CheckSameCharacterSay(string name) {    
            //前に発言してる人がいない
            if(lastSayCharId == null) {
                // null occurs only before the first chat, because StartChat2 resets the id to
                // empty.
                return false;
            }

            // True only for the same id within two lines. With the last speech at counter 3,
            // counter 5 gives a gap of 2, so the result is true and the name is left out; counter
            // 6 gives 3, so the name is shown.
            int currentHoji = chatState.counter;
            int hojiba = currentHoji - lastSayCharHojiCounter;
            if(hojiba> 2) {    
                return false;
            }

			if (name == lastSayCharId) {
				return true;
			}
			return false;
        }

        /*
	* 変数部分への置換
	*/
        private string CheckHensuInMessage(string line) {
            string result = line;
            //$xxx$
            string pattern = @"\$(\S+?)\$";
            Regex regex = new Regex(pattern);
            Match match = regex.Match(line);
            // With no match, the line is returned unchanged and Replace is skipped.
            if (match.Success) {
                // Each $key$ is replaced with its own keyword.
                result = regex.Replace(line, m => {
                    //マッチング部分取得
                    string key = m.Groups[1].ToString();
                    //キーワードを取得する
                    string keyWord = SingletonMonoBehaviour<FlagManager>.Instance.GetKeyWord(key);
                    //置換する
                    return keyWord;
                });
            }
            return result;
        }

        






        /*
		 * アクションを書き込む
		 */
        public void WriteAction(string message) {
            // Empty text adds no node; among the writers, only this one skips empty text.
            if (message == string.Empty) {
                return;
            }
            //prefabから生成
            RectTransform r = Instantiate(nodeWriteActionPrefab);
            //テキストコンポーネント取得            
            Transform tfTmp = r.Find("Message");            
            Text textData = tfTmp.GetComponentInChildren<Text>();
            textData.text = message;
            textData.color = normalColor;
            AddChatNode(r);
        }

        /// <summary>
        /// Same node as WriteAction, in the key colour, and without the empty-text check.
        /// </summary>
        public void WriteKeyAction(string message) {
            RectTransform r = Instantiate(nodeWriteActionPrefab);
            //テキストコンポーネント取得            
            Transform tfTmp = r.Find("Message");
            Text textData = tfTmp.GetComponentInChildren<Text>();
            textData.text = message;
            textData.color = keyColor;
            AddChatNode(r);
        }

        public void WriteSystemAction(string message) {
            RectTransform r = Instantiate(nodeWriteActionPrefab);
            //テキストコンポーネント取得            
            Transform tfTmp = r.Find("Message");
            Text textData = tfTmp.GetComponentInChildren<Text>();
            textData.text = message;
            textData.color = systemColor;
            AddChatNode(r);
        }

        /// <summary>
        /// No colour is set, so the prefab's own text colour stays.
        /// </summary>
        public void WriteActionWithMessage(string message) {
            RectTransform r = Instantiate(nodeWriteActionPrefab);
            //テキストコンポーネント取得            
            Transform tfTmp = r.Find("Message");
            Text textData = tfTmp.GetComponentInChildren<Text>();
            textData.text = message;
            AddChatNode(r);
            SingletonMonoBehaviour<MessageManager>.Instance.ShowMessage(message);
        }

        /*
		 * チャットでの発言書き込み
		 */
        public void SayChatWindow(string id, string message) {
            MemberInfo info = SingletonMonoBehaviour<MemberManager>.Instance.GetMemberInfo(id);            
            RectTransform r;
            // Every font value, including "human1", creates nodeSayHuman1_Prefab. GetMemberInfo
            // must find the id, because info is used without a check.
            switch (info.font) {
		        case "human1":
                    r = Instantiate(nodeSayHuman1_Prefab);
                    break;
                default:
                    r = Instantiate(nodeSayHuman1_Prefab);
                    break;
            }
            
            //テキストコンポーネント取得            
            Transform tfTmp = r.Find("Speak");
            Text textData = tfTmp.GetComponentInChildren<Text>();            
            // The speaker's colour comes from the member's colour string.
            textData.color = Utils.CreateColorByString(info.color);            
            // A repeat speaker shows only the message; otherwise the text becomes "<name>
            // message".
            if (CheckSameCharacterSay(id)) {
                //先ほど発言した人と同一ならそのままで
                textData.text = message;
            } else {
                //違ったら名前を表記する
                textData.text = "<"+ info.name + "> " + message;
            }
            AddChatNode(r);
            // Recorded after the node is added, so the next speech is compared with this one.
            lastSayCharId = id;
            lastSayCharHojiCounter = chatState.counter;            
        }

        /*
		 *キューにアクションを追加する
		 */
        private void AddChatNode(RectTransform rectTrans) {
			// A view sitting at the very top (1.0) is moved just below it before the node is
			// added.
			if (scrollRect.verticalNormalizedPosition >= 1.0f) {
				scrollRect.verticalNormalizedPosition = 0.99f;//少し下げておく
			}
            //レイアウトをする
			rectTrans.SetParent(content.transform, false);            
            // A non-null node returned by Enqueue is destroyed, so the nodes under the content
            // object match what the queue holds.
            RectTransform tmpRect = chatNodeQueue.Enqueue(rectTrans);
            if(tmpRect != null) {
                Destroy(tmpRect.gameObject);
            }            
            addNodeFlg = true;
        }
    }

