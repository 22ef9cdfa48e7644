using System.Collections;
using System.Collections.Generic;
using Lanvavan;
using UnityEngine;

/// <summary>
/// The game's own messages (dialog buttons, "got X", ...), loaded from Data/ja/system, and the
/// language folder every data file is loaded from.
/// </summary>
public class SystemMessageManager : SingletonMonoBehaviour<SystemMessageManager>
{
	public string commonDataPath = "/ja/";

	private Dictionary<string, SystemMessageInfo> messageData;

	/// <summary>
	/// Loads in Awake, so the messages are there for every other object's Start.
	/// </summary>
	void Awake()
	{
		if (this != Instance)
		{
			Destroy(this);
			return;
		}
		TextAsset textAsset = Resources.Load("Data" + commonDataPath + "system") as TextAsset;
		messageData = new Dictionary<string, SystemMessageInfo>();
		foreach (IDictionary item in (IList)MiniJSON.Json.Deserialize(textAsset.text))
		{
			var info = new SystemMessageInfo((string)item["id"], (string)item["message"]);
			messageData[info.id] = info;
		}
		Resources.UnloadAsset(textAsset);
	}

	public SystemMessageInfo GetInfo(string key)
	{
		return messageData[key];
	}

	/// <summary>
	/// The message with name put in its place ({0}).
	/// </summary>
	public string GetMessageByKey(string key, string name = "")
	{
		return string.Format(GetInfo(key).message, name);
	}
}
