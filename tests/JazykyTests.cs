/*
 * Tests the language menu. A chosen language is saved under the key "jazyk", only its flag is
 * shown, and on the next frame every text with jazyky_skript is translated from
 * jazyky_skript.tabulka. The font, material and right-to-left reading change for some languages,
 * and L and K step through all languages. The constructor builds the menu hierarchy and gives the
 * menu the second font and the no-shadow materials it publishes to the texts.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using Xunit;

public class JazykyTests : Scena {
	/// <summary>
	/// font1 and mat1 are every text's starting font and material. font2 and the two no-shadow
	/// materials are handed to the menu only.
	/// </summary>
	TMP_FontAsset font1 = new TMP_FontAsset { name = "LiberationSans SDF" };
	TMP_FontAsset font2 = new TMP_FontAsset { name = "NotoSans SDF" };
	Material mat1 = new Material { name = "LiberationSans SDF Material" };
	Material mat_noshadow = new Material { name = "NotoSans noshadow" };
	Material mat_noshadow_en = new Material { name = "LiberationSans noshadow" };
	GameObject canvas, tlacidla, vlajky;
	jazyky_skript menu;

	/// <summary>
	/// The menu: the language buttons (hidden), the main button with a flag for each language,
	/// and the fonts that it publishes.
	/// </summary>
	public JazykyTests () {
		canvas = new GameObject ("Canvas");
		GameObject jazyky_menu = Child (canvas, "jazyky");
		tlacidla = Child (jazyky_menu, "jazyky_btns");
		vlajky = Child (jazyky_menu, "jazyky_hlavny_btn");
		Child (vlajky, "podklad");
		Child (vlajky, "btn");
		// There is one button and one flag for each name of the jazyky enum, named after it.
		foreach (string jazyk in System.Enum.GetNames (typeof (jazyky))) {
			Child (tlacidla, jazyk);
			Child (vlajky, jazyk);
		}
		// The buttons start hidden; jazyky_menu_prid is expected to show them.
		tlacidla.SetActive (false);
		menu = jazyky_menu.AddComponent<jazyky_skript> ();
		menu._Font2 = font2;
		menu._mat_noshadow = mat_noshadow;
		menu._mat_noshadow_en = mat_noshadow_en;
	}

	/// <summary>
	/// Each text gets its own jazyky_skript and starts with font1 and with mat1 unless a material
	/// is given.
	/// </summary>
	T Text<T> (string text, Material material = null) where T : TMP_Text {
		T tmp = Child (canvas, text).AddComponent<T> ();
		tmp.text = text;
		tmp.font = font1;
		tmp.fontSharedMaterial = material ?? mat1;
		tmp.gameObject.AddComponent<jazyky_skript> ();
		return tmp;
	}

	/// <summary>
	/// A frame follows the click, because texts are expected to change only on the next frame.
	/// </summary>
	void Click (string jazyk) {
		menu.jazyky_click (tlacidla.transform.Find (jazyk).gameObject);
		Engine.Frame (0.1f);
	}

	/// <summary>
	/// Returns the active flag children in order; "podklad" and "btn" stay active, so exactly one
	/// language flag should appear.
	/// </summary>
	List<string> Shown () {
		List<string> shown = new List<string> ();
		foreach (Transform vlajka in vlajky.transform) {
			if (vlajka.gameObject.activeSelf) {
				shown.Add (vlajka.name);
			}
		}
		return shown;
	}

	[Fact]
	public void Language_button_saves_the_choice_and_every_text_follows () {
		TextMeshProUGUI hraj = Text<TextMeshProUGUI> ("Play");
		TextMeshPro urovne = Text<TextMeshPro> ("Levels");
		TextMeshProUGUI cudzi = Text<TextMeshProUGUI> ("Not in the table");
		Engine.Frame (0.1f);
		// With nothing saved, the first frame is expected to store "english".
		Assert.Equal ("english", PlayerPrefs.GetString ("jazyk"));
		Assert.Equal (new[] { "podklad", "btn", "english" }, Shown ());
		menu.jazyky_menu_prid ();
		Assert.True (tlacidla.activeSelf);

		// Clicking closes the menu, saves the choice and swaps the flag at once, but the text
		// waits for the next frame.
		menu.jazyky_click (tlacidla.transform.Find ("german").gameObject);
		Assert.False (tlacidla.activeSelf);
		Assert.Equal ("german", PlayerPrefs.GetString ("jazyk"));
		Assert.Equal (new[] { "podklad", "btn", "german" }, Shown ());
		Assert.Equal ("Play", hraj.text);
		Engine.Frame (0.1f);
		Assert.Equal ("Spielen", hraj.text);
		Assert.Equal ("Level", urovne.text);
		// A text missing from the table is kept, and german keeps font1.
		Assert.Equal ("Not in the table", cudzi.text);
		Assert.Same (font1, hraj.font);

		hraj.text = "Language";
		// preloz2 is expected to translate at once, without waiting for a frame.
		hraj.GetComponent<jazyky_skript> ().preloz2 ();
		Assert.Equal ("Sprache", hraj.text);
	}

	[Fact]
	public void Russian_and_after_take_Font2_and_arabic_reads_right_to_left () {
		TextMeshProUGUI hraj = Text<TextMeshProUGUI> ("Play");
		// This text starts with the English no-shadow material: Font2 languages expect
		// mat_noshadow, and german expects mat_noshadow_en.
		TextMeshProUGUI bez_tiena = Text<TextMeshProUGUI> ("Play", new Material { name = "LiberationSans noshadow" });
		TextMeshProUGUI nechaj_rtl = Text<TextMeshProUGUI> ("Play");
		// A text with naprekladat_RTL set is expected to stay untranslated and left-to-right in
		// arabic. A text with iba_nastavit_font set changes only its font.
		nechaj_rtl.GetComponent<jazyky_skript> ().naprekladat_RTL = true;
		TextMeshProUGUI len_font = Text<TextMeshProUGUI> ("Play");
		len_font.GetComponent<jazyky_skript> ().iba_nastavit_font = true;
		Engine.Frame (0.1f);
		// spanish still uses font1; from russian on, font2 is expected.
		Click ("spanish");
		Assert.Same (font1, hraj.font);
		Click ("russian");
		Assert.Equal ("Играть", hraj.text);
		Assert.Same (font2, hraj.font);
		Assert.Same (mat1, hraj.fontSharedMaterial);
		Assert.Same (mat_noshadow, bez_tiena.fontSharedMaterial);
		Assert.Equal ("Play", len_font.text);
		Assert.Same (font2, len_font.font);

		Click ("arabic");
		Assert.Equal ("العب", hraj.text);
		Assert.True (hraj.isRightToLeftText);
		Assert.Equal ("Play", nechaj_rtl.text);
		Assert.False (nechaj_rtl.isRightToLeftText);

		Click ("german");
		Assert.False (hraj.isRightToLeftText);
		Assert.Same (font1, hraj.font);
		Assert.Same (mat_noshadow_en, bez_tiena.fontSharedMaterial);
	}

	[Fact]
	public void L_and_K_step_through_all_languages_and_wrap () {
		TextMeshProUGUI hraj = Text<TextMeshProUGUI> ("Play");
		Engine.Frame (0.1f);
		// Fifteen presses of L walk through the fifteen languages, and the fifteenth wraps to
		// index 15 % 15 = 0. K then steps back to the last one, hebrew.
		for (int i = 1; i <= 15; i++) {
			Input.PressKey (KeyCode.L);
			Engine.Frame (0.1f);
			// The first row of the table names the language of each column.
			Assert.Equal (jazyky_skript.tabulka [i % 15, 0], PlayerPrefs.GetString ("jazyk"));
			Assert.Equal (jazyky_skript.tabulka [i % 15, 1], hraj.text);
		}
		Input.PressKey (KeyCode.K);
		Engine.Frame (0.1f);
		Assert.Equal ("hebrew", PlayerPrefs.GetString ("jazyk"));
		Assert.Equal ("שחק", hraj.text);
	}
}
