/*
 * Supplies sprite atlases on demand: while enabled it answers Unity's late-binding atlas requests,
 * but only for the tag stored in useAtlasTag.
 */
using UnityEngine;
using UnityEngine.U2D;

public class AtlasLoader : MonoBehaviour
{

	private void OnEnable()
	{
		SpriteAtlasManager.atlasRequested += RequestAtlas;
	}

	private void OnDisable()
	{
		SpriteAtlasManager.atlasRequested -= RequestAtlas;
	}

	[SerializeField] private string useAtlasTag;
	private void RequestAtlas(string tag, System.Action<SpriteAtlas> callback)
	{
		Debug.Log("<color=red>RequestAtlas</color> " + tag);
		// Other tags get no callback here; a matching tag "ui" loads the SpriteAtlas at Resources
		// path "Atlas/ui".
		if (useAtlasTag == tag)
		{
			var sa = Resources.Load<SpriteAtlas>("Atlas/" + tag);
			callback(sa);
		}
	}
}
