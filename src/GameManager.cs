/*
 * Scene-level singleton that saves the play state before each scene change, exposes manual save
 * and load through SaveLoadManager, and clears CONTINUE_MODE once start-up has been checked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : SingletonMonoBehaviour<GameManager> {

	[HideInInspector]
	public bool CONTINUE_MODE = false;

	public bool CHEAT_MODE = false;

	public void Awake() {
		if (this != Instance) {
			Debug.Log("GameManager::Awake() Already exists Instance!!! Destroy this!!!!");
			Destroy(this);
			return;
		}
	}
	
	void Start () {
		Debug.Log("GameManager::Start()");
		Debug.Log("android");
	}
	
	/// <summary>
	/// Unused assets are released first; the save happens only when a SaveLoadManager object is
	/// found, and it must come before LoadScene, which replaces the current scene.
	/// </summary>
	public void NextScene(string name) {
		Resources.UnloadUnusedAssets();
		
		// 新しいデータをロードする前に現在の状態をセーブする
		SaveLoadManager saveLoadManager = (SaveLoadManager)FindObjectOfType(typeof(SaveLoadManager));
		if(saveLoadManager){
			SaveLoadManager.Instance.Save();
		}
		
		
		SceneManager.LoadScene(name);
	}
	
	public void SaveGame(){
		Debug.Log("SaveGame");
		SaveLoadManager.Instance.Save();
	}
	
	public void LoadGame(){
		Debug.Log("LoadGame");
		SaveLoadManager.Instance.Load();
	}
	
	public string GetUnitySceneName() {
		return SceneManager.GetActiveScene().name;
	}

	////////////////////////////
	//  コルーチン待ち受け 
	////////////////////////////
	public void CheckCompleteStart() {
        StartCoroutine("Check");
	}

	/// <summary>
	/// If either manager has not finished starting, this yields a single frame before clearing
	/// CONTINUE_MODE.
	/// </summary>
	private IEnumerator Check() {
        if (!PlaceManager.Instance.completeStart || !ChatManager.Instance.completeStart) {
            yield return null;
        }
        CONTINUE_MODE = false;
	}

}
