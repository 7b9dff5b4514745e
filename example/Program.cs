// The start: does the engine's part for one short run (builds the objects as the scenes would,
// runs frames, delivers a click) on the stand-in engine, and prints what happens.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program {
	static void Main () {
		new GameObject ("splash").AddComponent<load_scene> ();
		while (SceneManager.GetActiveScene ().name != "_menu" && Time.time < 5) {
			Engine.Frame (0.25f);
		}
		MonoBehaviour.print ("scene \"" + SceneManager.GetActiveScene ().name + "\" opened at " + Time.time + " s");

		// The menu: the language switch with its buttons and flags, and one text.
		GameObject canvas = new GameObject ("Canvas");
		GameObject menu = Child (canvas, "jazyky");
		GameObject tlacidla = Child (menu, "jazyky_btns");
		GameObject hlavny = Child (menu, "jazyky_hlavny_btn");
		foreach (string jazyk in System.Enum.GetNames (typeof (jazyky))) {
			Child (tlacidla, jazyk);
			Child (hlavny, jazyk);
		}
		tlacidla.SetActive (false);
		jazyky_skript prepinac = menu.AddComponent<jazyky_skript> ();
		TextMeshProUGUI text = Child (canvas, "play_text").AddComponent<TextMeshProUGUI> ();
		text.text = "Play";
		text.font = new TMP_FontAsset { name = "LiberationSans SDF" };
		text.fontSharedMaterial = new Material { name = "LiberationSans SDF Material" };
		text.gameObject.AddComponent<jazyky_skript> ();
		Engine.Frame (0.25f);
		MonoBehaviour.print ("language " + PlayerPrefs.GetString ("jazyk") + ": \"" + text.text + "\"");

		prepinac.jazyky_menu_prid ();
		MonoBehaviour.print ("language menu open: " + tlacidla.activeSelf);
		prepinac.jazyky_click (tlacidla.transform.Find ("german").gameObject);
		Engine.Frame (0.25f);
		MonoBehaviour.print ("clicked german; menu open: " + tlacidla.activeSelf + ", flag shown: german " + hlavny.transform.Find ("german").gameObject.activeSelf + ", english " + hlavny.transform.Find ("english").gameObject.activeSelf);
		MonoBehaviour.print ("language " + PlayerPrefs.GetString ("jazyk") + ": \"" + text.text + "\"");

		Input.PressKey (KeyCode.L);
		Engine.Frame (0.25f);
		MonoBehaviour.print ("pressed L: language " + PlayerPrefs.GetString ("jazyk") + ": \"" + text.text + "\"");
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		return go;
	}
}
