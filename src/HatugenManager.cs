/*
 * Loads accepted answers for text input from the hatugen JSON resource and checks player input
 * against them; it also toggles a FUGAFUGA small flag through FlagManager.
 */
using System.Collections;
using System.Collections.Generic;
using Lanvavan;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HatugenManager: SingletonMonoBehaviour<HatugenManager> {
	
	private Dictionary<string, HatugenInfo> hatugenData;

	public void Awake() {
		if (this != Instance) {
			Destroy(this);
			return;
		}
		StartCoroutine("Init");
	}

	/// <summary>
	/// Waits frame by frame until the UICanvas scene is loaded before reading the resource path
	/// from SystemMessageManager. Each JSON entry supplies an id and an answer list, and a repeated
	/// id replaces the earlier entry.
	/// </summary>
	private IEnumerator Init() {
		Debug.Log("HatugenManager::Init");
		while (!SceneManager.GetSceneByName("UICanvas").isLoaded) {
			yield return null;
		}
		Debug.Log("HatugenManager::Init go");

		TextAsset data = Resources.Load("Data" + SystemMessageManager.Instance.commonDataPath + "/hatugen") as TextAsset;
		string jsonText = data.text;

		IList jsonList = (IList)MiniJSON.Json.Deserialize(jsonText);

		hatugenData = new Dictionary<string, HatugenInfo>();

		foreach (IDictionary item in jsonList) {
			string id = (string)item["id"];
			IList ans = (IList)item["answer"];

			List<string> values = new List<string>();
			foreach (string str in ans) {
				values.Add(str);
				Debug.Log(id + " >> " + str);
			}

			HatugenInfo hatugenInfo = new HatugenInfo(id, values.ToArray());
			hatugenData[id] = hatugenInfo;
		}
		Resources.UnloadAsset(data);
	}
	
	/// <summary>
	/// The lookup key comes from Utils.CreateFlagKey(obj, key); input matches when it begins with
	/// any accepted answer, so an answer "abc" accepts "abcdef" as well as "abc".
	/// </summary>
	public bool CheckAnswer(object obj, string key, string input) {
		Debug.Log("CheckAnswer" + key);
		string newKey = Utils.CreateFlagKey(obj, key);
		Debug.Log("CheckAnswer" + newKey);
		foreach (KeyValuePair<string, HatugenInfo> pair in hatugenData) {
			if (pair.Key == newKey) {
				string[] vals = pair.Value.values;
				foreach (string val in vals) {
					if (input.StartsWith(val)) {
						return true;
					}
				}
			}
		}
		return false;
	}
	

	//FugaFuga関連
	public void FugaFugaOn() {
		FlagManager.Instance.SetSmallFlag("FUGAFUGA", true);
	}
	public void FugaFugaOff() {
		FlagManager.Instance.SetSmallFlag("FUGAFUGA", false);
	}
	public bool IsFugaFuga() {
		return FlagManager.Instance.GetSmallFlag("FUGAFUGA");
	}

	private void Start() {
	}

}
