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
      // Adds 10 units along the camera's forward axis to the screen point; for a perspective
      // camera this is the depth at which the tap is placed in the world.
      var v = _camera.ScreenToWorldPoint(Input.mousePosition + _camera.transform.forward * 10);
      
      tapEffect.transform.position = v;
      // One particle per tap; the same system is moved, so earlier particles keep their own
      // positions.
      tapEffect.Emit(1);
    }
  }
}
