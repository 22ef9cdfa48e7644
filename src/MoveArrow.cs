using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Arrow shows only after SetState has supplied a target; InitArrow clears that, so ShowArrow does
/// nothing until SetState is called again.
/// </summary>
public class MoveArrow : MonoBehaviour {

	public GameObject arrow;

	private bool ready;

	private ChangeAreaAction state;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//Arrow表示
	public void ShowArrow() {
		if(ready) {
			arrow.SetActive(true);
		}
	}

	//Arrow非表示
	public void HideArrow() {
		arrow.SetActive(false);
	}

	//Arrow初期化
	public void InitArrow() {
		ready = false;
		HideArrow();
	}

	//Stateをセットし表示可能にする
	public void SetState(ChangeAreaAction arg) {
		ready = true;
		state = arg;
	}

	//クリック処理
	public void OnPointerClick() {
		// Tap is forwarded to the assigned ChangeAreaAction; before any SetState, state is null
		// here.
		state.OnClick ();
	}
}
