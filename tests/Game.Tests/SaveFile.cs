using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>Reads a save file the game wrote, as the game reads it.</summary>
public static class SaveFile
{
	public static SaveData Read(string path)
	{
		using (var stream = File.OpenRead(path))
		{
			var formatter = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
			return (SaveData)formatter.Deserialize(stream);
		}
	}

	/// <summary>A save that stands in that game scene's place, scene and local, holding those items.</summary>
	public static SaveData At(string game, string place, string scene, string local, params string[] items)
	{
		var data = new SaveData
		{
			unitySceneName = game, placeName = place, sceneName = scene, localName = local,
			chatStrings = new string[0], cheatEyeCounter = 3,
		};
		for (int i = 0; i < items.Length; i++) data.slot["ItemSlot" + (i + 1)] = items[i];
		return data;
	}

	/// <summary>Writes a save as the game writes it, for a start with --load.</summary>
	public static void Write(string path, SaveData data)
	{
		using (var stream = File.Create(path))
		{
			var formatter = new BinaryFormatter { Binder = new VersionDeserializationBinder() };
			formatter.Serialize(stream, data);
		}
	}

	public static bool Big(this SaveData data, string key) { return data.bigKeys[key] is bool b && b; }
}
