/*
 * Checks a price label and a menu button. The price label takes the store's localized price once
 * the purchaser has initialised. The button answers hover, exit and click with sound, colour,
 * scale and cursor changes. Each test builds its objects, runs one frame so the components start,
 * and then drives them directly or changes the text.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class CenaTlacidloTests : Scena {
	[Fact]
	public void Price_label_shows_the_stores_price_once () {
		// Only "premium" is in the catalogue, so of the two ids asked for, Initialize finds one
		// product and reports success instead of NoProductsAvailable; "neznamy" gets no price.
		UnityPurchasing.catalogue ["premium"] = "4,99 €";
		new GameObject ("obchod").AddComponent<Purchaser> ().produkty = new[] { "premium", "neznamy" };
		TextMeshProUGUI cena = new GameObject ("cena").AddComponent<TextMeshProUGUI> ();
		cena.text = "$4.99";
		cena.gameObject.AddComponent<lokalna_cena> ().purchasedProduct_id = "premium";
		TextMeshProUGUI bez_ceny = new GameObject ("bez_ceny").AddComponent<TextMeshProUGUI> ();
		bez_ceny.text = "--";
		// A label whose id has no price is expected to keep its own text "--".
		bez_ceny.gameObject.AddComponent<lokalna_cena> ().purchasedProduct_id = "neznamy";
		Engine.Frame (0.1f);
		Assert.True (Purchaser.IsInitialized ());
		Assert.Equal ("4,99 €", cena.text);
		Assert.Equal ("--", bez_ceny.text);

		// The text is put back after the first frame and must survive the next one, so the price
		// is expected to be written once, not every frame.
		cena.text = "$4.99";
		Engine.Frame (0.1f);
		Assert.Equal ("$4.99", cena.text);
	}

	[Fact]
	public void Button_answers_hover_exit_and_click () {
		// The main camera's set_cursor holds the hand texture: the test expects Cursor.current to
		// be that texture while hovering and null after exit.
		GameObject kamera = new GameObject ("Main Camera");
		kamera.tag = "MainCamera";
		kamera.AddComponent<Camera> ();
		Texture2D ruka = new Texture2D ();
		kamera.AddComponent<set_cursor> ().kurzor = ruka;
		// The test expects the AudioSources on the children button_over and button_click of
		// "gramec" to play on enter and on click.
		GameObject gramec = Child (new GameObject ("Canvas"), "gramec");
		gramec.AddComponent<PlaySound> ();
		AudioSource over = Child (gramec, "button_over").AddComponent<AudioSource> ();
		AudioSource click = Child (gramec, "button_click").AddComponent<AudioSource> ();
		Color biela = new Color (1, 1, 1);
		Color cervena = new Color (1, 0, 0);
		GameObject tlacidlo = new GameObject ("tlacidlo");
		tlacidlo.AddComponent<Image> ();
		// With colour and scale changes switched on, hover is expected to give red and scale 1.2,
		// while exit and click go back to white and 1.
		moj_btn_vlastnosti vlastnosti = tlacidlo.AddComponent<moj_btn_vlastnosti> ();
		vlastnosti.zmen_farbu = true;
		vlastnosti.zmenena_farba = cervena;
		vlastnosti.zmen_scale = true;
		moj_btn_skript btn = tlacidlo.AddComponent<moj_btn_skript> ();
		// A button without moj_btn_vlastnosti still plays both sounds but keeps its white colour
		// and scale 1.
		moj_btn_skript obycajne = new GameObject ("obycajne").AddComponent<moj_btn_skript> ();
		obycajne.gameObject.AddComponent<Image> ();
		Engine.Frame (0.1f);

		// Null event data is passed, so the handlers must not read it.
		btn.OnPointerEnter (null);
		Assert.True (over.isPlaying);
		Assert.Equal (cervena, tlacidlo.GetComponent<Image> ().color);
		Near (new Vector3 (1.2f, 1.2f, 1.2f), tlacidlo.transform.localScale);
		Assert.Same (ruka, Cursor.current);
		btn.OnPointerExit (null);
		Assert.Equal (biela, tlacidlo.GetComponent<Image> ().color);
		Near (new Vector3 (1, 1, 1), tlacidlo.transform.localScale);
		Assert.Null (Cursor.current);
		btn.OnPointerEnter (null);
		btn.OnPointerClick (null);
		Assert.True (click.isPlaying);
		Assert.Equal (biela, tlacidlo.GetComponent<Image> ().color);
		Near (new Vector3 (1, 1, 1), tlacidlo.transform.localScale);

		// Both sources are stopped first, so isPlaying afterwards proves the plain button started
		// them.
		over.Stop ();
		click.Stop ();
		obycajne.OnPointerEnter (null);
		obycajne.OnPointerClick (null);
		Assert.True (over.isPlaying && click.isPlaying);
		Assert.Equal (biela, obycajne.GetComponent<Image> ().color);
		Near (new Vector3 (1, 1, 1), obycajne.transform.localScale);
	}
}
