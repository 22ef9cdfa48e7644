using UnityEngine;

/// <summary>
/// Keys and colours used across the game.
/// </summary>
public static class Utils
{
	/// <summary>
	/// Flag, message and chat ids: the full class name of obj, then key, e.g.
	/// "FirstGame_Landavan_Scene1.LocalMain_chat1". Class names repeat across episodes; their
	/// namespaces keep the keys apart.
	/// </summary>
	public static string CreateFlagKey(object obj, string key)
	{
		return obj.GetType().FullName + "_" + key;
	}

	/// <summary>
	/// "d2d2d2" to a colour; a string that does not parse gives clear black.
	/// </summary>
	public static Color CreateColorByString(string color)
	{
		Color ret;
		ColorUtility.TryParseHtmlString("#" + color, out ret);
		return ret;
	}
}

/// <summary>
/// Where a tachie stands in the view.
/// </summary>
public enum TachiePosition
{
	LEFT,
	CENTER,
	RIGHT
}
