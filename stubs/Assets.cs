// Stand-in for the Unity engine (which cannot be had here): resources, renderers, sound,
// particles, the cursor, saved prefs and JSON, with only what the game's scripts call. Nothing is
// drawn or heard: each keeps the state that the scripts set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	/// <summary>
	/// Loads files under the program's Resources/ folder by path without extension; each path is
	/// loaded once and the same object returned after.
	/// </summary>
	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static T Load<T> (string path) where T : Object => (T)Load (path, typeof (T));

		public static Object Load (string path, Type systemTypeInstance) {
			if (!loaded.TryGetValue (path, out Object asset)) {
				string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
				string[] files = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*") : new string[0];
				if (files.Length == 0) {
					return null;
				}
				asset = (Object)Activator.CreateInstance (systemTypeInstance);
				asset.name = Path.GetFileName (path);
				if (asset is TextAsset text) {
					text.text = File.ReadAllText (files [0]);
				}
				loaded [path] = asset;
			}
			return asset;
		}
	}

	public class TextAsset : Object {
		public string text { get; internal set; }
	}

	public class Material : Object {
		public int renderQueue = 3000;
	}

	public class Texture2D : Object {}

	public class Renderer : Component {
		public Material material;
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer {}

	public class LineRenderer : Renderer {
		Vector3[] positions = new Vector3[0];
		public int positionCount { get => positions.Length; set => Array.Resize (ref positions, value); }
		public void SetPosition (int index, Vector3 position) => positions [index] = position;
		public Vector3 GetPosition (int index) => positions [index];
	}

	public class ParticleSystem : Component {
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
	}

	public class Animation : Behaviour {}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
		public void PlayOneShot (AudioClip clip) => isPlaying = true;
	}

	public enum CursorMode { Auto }

	public static class Cursor {
		/// <summary>
		/// The stand-in's own: the texture last set, null for the default cursor.
		/// </summary>
		public static Texture2D current { get; private set; }
		public static void SetCursor (Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => current = texture;
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs {
		internal static Dictionary<string, string> values = new Dictionary<string, string> ();
		public static void SetString (string key, string value) => values [key] = value;
		public static string GetString (string key) => values.TryGetValue (key, out string value) ? value : "";
		public static bool HasKey (string key) => values.ContainsKey (key);
		public static void Save () {}
	}

	public static class JsonUtility {
		public static string ToJson (object obj, bool prettyPrint = false) => JsonSerializer.Serialize (obj, obj.GetType (), new JsonSerializerOptions { IncludeFields = true, WriteIndented = prettyPrint });
		public static T FromJson<T> (string json) => JsonSerializer.Deserialize<T> (json, new JsonSerializerOptions { IncludeFields = true });
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {}
	}
}
