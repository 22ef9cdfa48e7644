using UnityEngine;

/// <summary>
/// Empty component; it acts only as a marker.
/// </summary>
public class PlaceContent : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
