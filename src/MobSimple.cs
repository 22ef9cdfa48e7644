/*
 * Stores a scene object's visibility in FlagManager flags keyed by a parent object and this
 * object's name. SetKey seeds that flag once from the active state captured in Awake and then
 * applies it. VisibleOn and VisibleOff change the flag and the object together. PopScale grows the
 * object and then shrinks it back.
 */
using UnityEngine;
using System;

using Lanvavan;

public class MobSimple : MonoBehaviour, IVisibleOnOff
{
	protected string keyVisible;
	protected string keyProcessed;
	protected bool visibleStatusOnAwake;

	private float originalScale = 1f;
	
	/// <summary>
	/// Recorded in Awake because SyncVsible may deactivate the object later, losing its starting
	/// state.
	/// </summary>
	protected virtual void Awake()
	{
		if(gameObject.activeSelf)
		{
			visibleStatusOnAwake = true;
		}
		else
		{
			visibleStatusOnAwake = false;
		}
	}

	private void Start(){
		
	}

	public virtual void SetKey(UnityEngine.Object obj)
	{
		keyVisible = Utils.CreateFlagKey(obj, gameObject.name + "_Visible");
		keyProcessed = Utils.CreateFlagKey(obj, gameObject.name + "_Processed");

		// The processed flag marks the visible flag as seeded. Later SetKey calls therefore keep
		// the saved visibility instead of resetting it.
		if(!SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyProcessed))
		{
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyProcessed, true);
			SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, visibleStatusOnAwake);
		}

		SyncVsible();
	}

	public void PopScale(float scale = 1.1f, float time = .5f)
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
										"easeType", "easeOutQuart"
 										,"x", scale
 										,"y", scale
 										,"time",time
 										, "oncomplete" , "OnCompletePopScale"
 										, "oncompleteparams" , time
										));
	}

	/// <summary>
	/// iTween calls this when the pop ends, passing the same duration, to return the scale to 1.
	/// </summary>
	private void OnCompletePopScale(float time)
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
										"easeType", "easeOutQuart"
 										,"x", originalScale
 										,"y", originalScale
 										,"time",time
										));
	}

	public virtual void VisibleOn()
	{
		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, true);

		gameObject.SetActive(true);
	}
	
	public virtual void VisibleOff()
	{
		Debug.Log("VisibleOff::" + name);
		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyVisible, false);

		gameObject.SetActive(false);
	}

	public virtual void SyncVsible()
	{
		if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyVisible))
		{	
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}

}
