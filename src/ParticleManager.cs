using UnityEngine;

public class ParticleManager : SingletonMonoBehaviour<ParticleManager> {

	[SerializeField]
  private ParticleSystem tapEffect;

	[SerializeField]
	private Camera _camera;
	
  // Use this for initialization
  void Start () {
  }


  void Awake () {

    if (this != ParticleManager.Instance)
    {
      Destroy(this);
      return;
    }

    Init();
  }

  void Init() {
  }

  // Update is called once per frame
  void Update () {
    if ( Input.GetMouseButtonDown(0) ) {
			
      Debug.Log(Input.mousePosition);
      // Gives the screen point a z of 10: for a perspective camera, the depth in front of it at
      // which the tap is placed in the world.
      var v = _camera.ScreenToWorldPoint(Input.mousePosition + Vector3.forward * 10);
      
      tapEffect.transform.position = v;
      // One particle per tap; the same system is moved, so earlier particles keep their own
      // positions.
      tapEffect.Emit(1);
    }
  }
}
