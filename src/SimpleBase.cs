/*
 * Base for views that set up their flag keys lazily. The first read of KeyOnView runs StartInit.
 * StartInit calls Init, which has to set keyInit and keyOnView, and then runs InitOnlyOnce unless
 * the keyInit flag is already set. SimpleInit hides messages, resets the arrows, triggers that key
 * setup, applies click point alpha and particle visibility, and then calls OnView.
 */
using UnityEngine;

public abstract class SimpleBase : MonoBehaviour
{
	protected string keyInit;
	protected string keyOnView;

	private ClickPoint[] clickPoints;

	private bool isInit;

	[SerializeField]
	private MobParticle[] particles;

	/// <summary>
	/// The value is cached after the first read. If Init leaves keyOnView null, every later read
	/// reruns StartInit, which returns early, and gets null again.
	/// </summary>
	protected string KeyOnView { get { return keyOnView  ?? (keyOnView = GetKeyOnView()) ; } }

	private void Awake()
	{
		// Collects every MobParticle child, including inactive ones, and replaces the serialized
		// list.
		particles = transform.GetComponentsInChildren<MobParticle>(true);

	}

	public void SetActiveFalseParticles()
	{
		if(particles == null) return;

		foreach (var particle in particles)
		{
			Debug.Log(particle.name + "<color=red>EmitOff!!</color>");
			particle.EmitOff();
		}
	}

	public void SyncVisibleParticles()
	{
		if(particles == null) return;
		
		foreach (var particle in particles)
		{
			particle.SyncVsible();
		}
	}

	
	public ClickPoint[] ClickPoints { get { return clickPoints ?? (clickPoints = GetComponentsInChildren<ClickPoint>(true)); } }

	private string GetKeyOnView()
	{
		StartInit();
		return keyOnView;
	}


	void Start()
	{
		Debug.Log(" ::Start()");
		if(isInit)
		{
			return;
		}
	}

	private void StartInit()
	{
		if(isInit)
		{
			Debug.Log("<color=green> ViewBase:: 既にInit済みです </color>");
			return;
		}
		
		Debug.Log("<color=green> ViewBase:: StartInit </color>");

		isInit = true;
		
		Init();

		// The base InitOnlyOnce sets this flag. An override that skips base must set it itself, or
		// InitOnlyOnce runs on every first view.
		if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(keyInit))
		{
			return;
		}
		
		InitOnlyOnce();
	}

	void Update() {}

	public void CheckClickPointAlpha()
	{
		if(SingletonMonoBehaviour<CheatEyeManager>.Instance.CHEAT_EYE)
		{
			HalfTransClickPoints();
		}
		else
		{
			Alpha0ClickPoints();
		}
	}

	public void HalfTransClickPoints()
	{
		foreach (var clickPoint in ClickPoints) {
			
			var image = clickPoint.transform.GetComponent<UnityEngine.UI.Image>();
			
			Lanvavan.MemberInfo leader = SingletonMonoBehaviour<MemberManager>.Instance.GetLeader();

			Color color;
			// The leader's color field is read as hex without a leading '#', and each click point
			// gets that color at half alpha.
			ColorUtility.TryParseHtmlString("#" + leader.color, out color);

			image.color = new Color(color.r, color.g, color.b, 0.5f);
		}
	}
	
	public void Alpha0ClickPoints()
	{
		foreach (var clickPoint in ClickPoints) {
			var image = clickPoint.transform.GetComponent<UnityEngine.UI.Image>();
			image.color = new Color(image.color.r, image.color.g, image.color.b, 0f);
		}
	}

	public void InactiveClickPoints()
	{
		Debug.Log("SimpleBase::InactiveClickPoints()");
		foreach (var clickPoint in ClickPoints) {
			clickPoint.gameObject.SetActive(false);	
		}
	}

	public void SyncActiveClickPoints()
	{
		foreach (var clickPoint in ClickPoints) {
			clickPoint.SyncVsible();
		}
	}
	
	public virtual void Init()
	{
		Debug.Log("SimpleBase::Init()");
	}

	public virtual void InitOnlyOnce()
	{
		Debug.Log("<color=red>SimpleBase::InitOnlyOnce</color>");
		
		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyInit, true);
	}

	protected virtual void SimpleInit()
	{
		Debug.Log("SimpleBase::SimpleInit()");

		SingletonMonoBehaviour<MessageManager>.Instance.HideMessage();

		SingletonMonoBehaviour<PlaceManager>.Instance.InitArrows();

		// Reading KeyOnView here triggers the lazy init and keeps the key for OnViewOnlyOnceCheck.
		tmpKey = KeyOnView;

		CheckClickPointAlpha();

		SyncVisibleParticles();
	
		
		OnView();
	}

	private string tmpKey;

	/// <summary>
	/// Call this only after SimpleInit has stored tmpKey. OnViewOnlyOnce runs while the flag is
	/// unset, and the base version sets the flag, so it fires once per key.
	/// </summary>
	public void OnViewOnlyOnceCheck()
	{
		if(SingletonMonoBehaviour<FlagManager>.Instance.GetSmallFlag(tmpKey)) return;

		OnViewOnlyOnce();
	}

	protected virtual void OnView()
	{
		Debug.Log("LocalBase::OnView()");
	}

	protected virtual void OnViewOnlyOnce()
	{
		SingletonMonoBehaviour<FlagManager>.Instance.SetSmallFlag(keyOnView, true);
	}

	public virtual bool HatugenFunc(string arg, bool konaukaResult = false)
	{
		Debug.Log("LocalBase::HatugenFunc()");
		return false;
	}
}
