// Stand-in for the Unity engine's assets and renderer-side components (UnityEngine, UnityEngine.U2D,
// UnityEngine.iOS): Resources reads files under the app's Resources folder; art and sound load as
// blank assets; nothing is drawn, and a playing sound is reported on standard output.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly string m_text;

		internal TextAsset(string text) { m_text = text; }

		public string text { get { return m_text; } }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal Texture2D() { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	/// <summary>Loads Resources/&lt;path&gt;.&lt;any extension&gt; from the app's folder; a missing file gives null.</summary>
	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path.Replace("//", "/"));
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (var file in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
			{
				string ext = Path.GetExtension(file).ToLowerInvariant();
				string name = Path.GetFileNameWithoutExtension(file);
				Object asset = null;
				if (ext == ".txt" || ext == ".json") asset = new TextAsset(File.ReadAllText(file));
				else if (ext == ".png") asset = systemTypeInstance == typeof(Sprite) ? (Object)new Sprite() : new Texture2D();
				else if (ext == ".wav") asset = new AudioClip();
				if (asset != null && systemTypeInstance.IsInstanceOfType(asset))
				{
					asset.name = name;
					return asset;
				}
			}
			return null;
		}

		public static void UnloadAsset(Object assetToUnload) { }

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					var c = go.GetComponent<Camera>();
					if (c != null) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Canvas : Behaviour
	{
		public string sortingLayerName { get; set; } = "Default";
		public Camera worldCamera { get; set; }
	}

	public class Renderer : Component
	{
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public class ParticleSystem : Component
	{
		public void Emit(int count) { }
	}

	/// <summary>Reports "sound NAME" when it plays a clip and "sound stop" when playing music stops.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			if (clip == null) return;
			isPlaying = true;
			Engine.Say("sound " + clip.name);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null) Engine.Say("sound " + clip.name);
		}

		public void Stop()
		{
			if (!isPlaying) return;
			isPlaying = false;
			Engine.Say("sound stop");
		}
	}
}

namespace UnityEngine.U2D
{
	/// <summary>No sprites are packed into it: every name gives null.</summary>
	public class SpriteAtlas : Object
	{
		public Sprite GetSprite(string name) { return null; }
	}

	public static class SpriteAtlasManager
	{
#pragma warning disable 67
		public static event Action<string, Action<SpriteAtlas>> atlasRequested;
#pragma warning restore 67
	}
}

namespace UnityEngine.iOS
{
	public enum DeviceGeneration { }
}
