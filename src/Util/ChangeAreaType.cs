namespace Util
{
	/// <summary>
	/// What a move changes: the place, the scene in the place, or the local in the scene.
	/// </summary>
	public enum ChangeAreaType
	{
		place,
		scene,
		local
	}
}
