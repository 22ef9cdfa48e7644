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
