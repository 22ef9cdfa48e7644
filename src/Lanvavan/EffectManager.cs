/*
 * Shakes the chat window for chat effects. Init waits for the UICanvas scene and finds the
 * ChatWindow object, and ShakeV runs an iTween position shake on it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

namespace Lanvavan {
    public class EffectManager : SingletonMonoBehaviour<EffectManager> {
        private GameObject chatWindow;
        private Vector2 targetPosition;
        private float tmpPosition;
        private Vector3 originPosition;
        private float shake_intensity;

        public float shake_decay = 1f;
        public float coef_shake_intensity = 60f;

        void Start() {

        }

        void Awake() {
            if (this != SingletonMonoBehaviour<EffectManager>.Instance) {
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
            chatWindow = GameObject.Find("ChatWindow");
        }

        void Update() {

        }

        /// <summary>
        /// Shakes 0.2 units on y for 0.5 seconds; it needs Init to have found the chat window
        /// first.
        /// </summary>
        public void ShakeV() {
            iTween.ShakePosition(chatWindow, iTween.Hash(
                "y", 0.2f,
                "time", 0.5f
                )
            );
        }
    }
}
