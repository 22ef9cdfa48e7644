/*
 * On Start, fetches the sprite called name from the assigned atlas and sets it on the Image of the
 * same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public class SpriteAtlasAttacher : MonoBehaviour {

	[SerializeField] private SpriteAtlas atlas;
	[SerializeField] private string name;
	
	void Start () {
		var sprite = atlas.GetSprite(name);
		GetComponent<Image>().sprite = sprite;
	}
	
	void Update () {
	}
}
