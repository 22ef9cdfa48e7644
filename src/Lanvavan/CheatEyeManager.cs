/*
 * Keeps the cheat-eye use counter, stored in SaveLoadManager's save data, in step with an
 * on-screen counter text and button. Init waits for the UICanvas scene and finds both UI objects;
 * when GameManager.CHEAT_MODE is on, it also fills the counter to COUNT_FOR_CHEAT_MODE.
 * IncrementChetEyeCount and ApplyCheatEye change the counter and refresh the UI, and ApplyCheatEye
 * also sets CHEAT_EYE and asks PlaceManager and KakudaiManager to recheck. Init must finish before
 * any UI method runs, since they use the text and button it finds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

    public class CheatEyeManager : SingletonMonoBehaviour<CheatEyeManager> {

        [HideInInspector]
        public bool CHEAT_EYE = false;

        private Text counterText;
        private Button button;

        public int COUNT_FOR_CHEAT_MODE = 9;


        public CheatEyeManager() {

        }

        public void Awake() {
            if (this != SingletonMonoBehaviour<CheatEyeManager>.Instance) {
                Debug.Log("GameManager::Awake() Already exists Instance!!! Destroy this!!!!");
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


            if (SingletonMonoBehaviour<GameManager>.Instance.CHEAT_MODE) {//自分でチートフラグを建てていたら最大値をもたせておく
                SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter = COUNT_FOR_CHEAT_MODE;//最大値をもたせておく
            }

            Debug.Log("CheatEyeManager::Init()");
            counterText = GameObject.Find("CheatEyeCounterText").GetComponent<Text>();
            button = GameObject.Find("CheatEyeButton").GetComponent<Button>();

            

        }

        /// <summary>
        /// The text is always refreshed. Once CHEAT_EYE is on, the button is left as ApplyCheatEye
        /// disabled it; otherwise it is enabled for any count other than zero.
        /// </summary>
        public void CheckButtonInteractable() {
            ApplyText();
            if (CHEAT_EYE) {//もうすでにチートしていたらカウント増やさない
                return;
            }
            if (SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter == 0) {
                button.interactable = false;
            } else {
                button.interactable = true;
            }
        }

        public void IncrementChetEyeCount() {
            SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter++;
            CheckButtonInteractable();
        }
        

        private void ApplyText() {
            int count = SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter;;
            counterText.text = "" + count;
        }

        private void SetButtonFalse() {
            button.interactable = false;
        }

        /// <summary>
        /// The decrement stops at zero: a count of 0 becomes -1 and is reset to 0. PlaceManager and
        /// KakudaiManager are called only when such an object is found in the scene.
        /// </summary>
        public void ApplyCheatEye() {
            CHEAT_EYE = true;
            SingletonMonoBehaviour<SoundManager>.Instance.PlaySe("act1");
            SetButtonFalse();
            SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter--;
            if(SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter < 0) {
                SingletonMonoBehaviour<SaveLoadManager>.Instance.data.cheatEyeCounter = 0;
            }
            ApplyText();
            PlaceManager placeManager = (PlaceManager)FindObjectOfType(typeof(PlaceManager));
            if (placeManager) {
                SingletonMonoBehaviour<PlaceManager>.Instance.CheckCheatEye();
            }
            KakudaiManager kakudaiManager = (KakudaiManager)FindObjectOfType(typeof(KakudaiManager));
            if (kakudaiManager) {
                SingletonMonoBehaviour<KakudaiManager>.Instance.CheckCheatEye();
            }
        }

    }
