using UnityEngine;

/// <summary>
/// The statement hint of episode 2's library: "Long-press the chat window to say something."
/// </summary>
public class Tutorial2Manager : SingletonMonoBehaviour<Tutorial2Manager>
{
	public GameObject hatugenTutorial;

	public void HatugenTutorialOn()
	{
		hatugenTutorial.SetActive(true);
	}

	public void HatugenTutorialOff()
	{
		hatugenTutorial.SetActive(false);
	}
}
