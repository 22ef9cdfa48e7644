using UnityEngine;

public class MockTitle : MonoBehaviour
{
	[SerializeField] private bool LOAD;

	/// <summary>
	/// Runs in Awake so save data is ready before other objects start; a missing or unreadable file
	/// creates new data and leaves continue mode off.
	/// </summary>
	void Awake()
	{
		if (LOAD) 
		{
			if(!SingletonMonoBehaviour<SaveLoadManager>.Instance.CheckFileExist()) 
			{
				Debug.Log("セーブデータなし。新たにデータを作成。"); 
				SingletonMonoBehaviour<SaveLoadManager>.Instance.FirstTime(); 
				return;
			}
			
			bool loadResult = SingletonMonoBehaviour<SaveLoadManager>.Instance.Load();

			// A failed load replaces the data with fresh data and, as with no file, leaves continue
			// mode off.
			if(!loadResult)
			{
				Debug.Log("セーブデータ読み込み失敗。新たにデータを作成。"); 
				SingletonMonoBehaviour<SaveLoadManager>.Instance.FirstTime();
				return;
			}
			SingletonMonoBehaviour<GameManager>.Instance.CONTINUE_MODE = true;
		}
	}

	void Start()
	{

	}

	void Update(){}
}
