// Stand-in for Unity's packages (which cannot be had here): scene management, UI, event systems
// and TextMeshPro, with only what the game's scripts call. Nothing is drawn.
using UnityEngine;

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	public static class SceneManager {
		static Scene active;

		/// <summary>
		/// Empties the scene; the caller builds the new one.
		/// </summary>
		public static void LoadScene (string sceneName) {
			foreach (GameObject go in Engine.objects.ToArray ()) {
				go.Remove ();
			}
			active = new Scene { name = sceneName };
		}

		public static Scene GetActiveScene () => active;
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = new Color (1, 1, 1);
	}
}

namespace UnityEngine.EventSystems {
	public class PointerEventData {}

	public class EventTrigger : MonoBehaviour {
		public virtual void OnPointerEnter (PointerEventData eventData) {}
		public virtual void OnPointerExit (PointerEventData eventData) {}
		public virtual void OnPointerClick (PointerEventData eventData) {}
	}
}

namespace TMPro {
	public enum FontStyles { Normal }

	public class TMP_FontAsset : Object {}

	public class TMP_Text : Behaviour {
		public string text;
		public TMP_FontAsset font;
		public Material fontSharedMaterial;
		public FontStyles fontStyle;
		public bool isRightToLeftText;
	}

	public class TextMeshProUGUI : TMP_Text {}
	public class TextMeshPro : TMP_Text {}
}
