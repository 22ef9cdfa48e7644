using System;
using UnityEngine;

/// <summary>
/// Screen transitions. A fade-out calls its own callback when it ends, or the function registered
/// with SetFadeOutCompleteFunc when it has none; doing is true while one runs.
/// </summary>
public class TransitionManager : SingletonMonoBehaviour<TransitionManager>
{
	[HideInInspector]
	public bool doing;

	private Action fadeOutCompleteFunc;

	private Action onComplete;

	void Awake()
	{
		if (this != Instance)
		{
			Destroy(this);
			return;
		}
	}

	public void SetFadeOutCompleteFunc(Action func)
	{
		fadeOutCompleteFunc = func;
	}

	/// <summary>
	/// Fades out over time seconds after delay seconds.
	/// </summary>
	public void FadeOut(float time, Action onComplete = null, float delay = 0f)
	{
		doing = true;
		this.onComplete = onComplete ?? fadeOutCompleteFunc;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0f,
			"to", 1f,
			"time", time,
			"delay", delay,
			"easeType", "linear",
			"onupdate", "OnUpdateFadeOut",
			"oncomplete", "OnCompleteFadeOut"));
	}

	public void OnUpdateFadeOut() {}

	public void OnCompleteFadeOut()
	{
		doing = false;
		if (onComplete != null)
		{
			onComplete();
		}
	}
}
