/*
 * Loads sprites from Resources; the singleton guard in Awake drops duplicate copies of the
 * component.
 */
using UnityEngine;

public class LoadTextureManager : SingletonMonoBehaviour<LoadTextureManager> {
	// Use this for initialization
	void Awake () {
		if (this != SingletonMonoBehaviour<LoadTextureManager>.Instance)
		{
			Destroy(this);
			return;
		}

		Init();
	}

	void Init()
	{
	}
	void Start () {
	}

	void Update () {

	}

	public Sprite LoadTexutreResource(string name)
	{
		Debug.Log("      LoadImageResource");

		char[] delimiterChars = { '_' };
		string[] nameParts = name.Split(delimiterChars);
		// Only the text before the first underscore is used, so "chair_02" loads "Image/chair"; a
		// missing sprite yields null.
		string imagePath = "Image/" + nameParts[0];

		Debug.Log("<color=red>"+imagePath+"</color>");

		return Resources.Load(imagePath, typeof(Sprite)) as Sprite;
	}
}
