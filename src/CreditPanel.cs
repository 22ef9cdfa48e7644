using UnityEngine;

/// <summary>
/// The title's credits; its close button hides it.
/// </summary>
public class CreditPanel : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}
}
