/*
 * Plays one of two roles, chosen in Start by whether the object has a child named "jazyky_btns".
 * As the language menu, it loads the saved language from PlayerPrefs, sets the static jazyk from
 * clicks or the L/K keys, saves it, and shows the matching icon. As a text label, it records its
 * starting text, font and material. Whenever any instance changes the static jazyk, it looks that
 * text up in the static tabulka and swaps in the text, font and material for the new language.
 * Awake loads tabulka once from the "translations01" resource before any Start runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class jazyky_skript : MonoBehaviour {
	/// <summary>
	/// When true, preloz swaps only the font and material and leaves the text as it is.
	/// </summary>
	public bool iba_nastavit_font;
	public bool naprekladat_RTL;	//	arabsky a hebrejsky text necha v povodnom zneni
	public TMP_FontAsset _Font2;
	public Material _mat_noshadow;
	public Material _mat_noshadow_en; //pre anglicke znaky je material inak
	private TMP_FontAsset Font1;
	private Material mat1;

	/// <summary>
	/// Set only by a menu instance whose _Font2 is assigned; label instances read them in preloz,
	/// so labels translated before that Start get null for these.
	/// </summary>
	public static TMP_FontAsset Font2 = null;
	public static Material mat_noshadow = null; //mat ktory je pouzity pre nealene a arabske
	public static Material mat_noshadow_en = null; //pre anglicke znaky je material inak

	/// <summary>
	/// Also acts as the loaded flag: Awake parses the table only while this is null, so later
	/// instances reuse the static table.
	/// </summary>
	public static TextAsset csvFile; // Reference to CSV file to read data from
	private GameObject jazyky_btns;
	private GameObject jazyky_hlavny_btn;
	public static jazyky jazyk;
	private jazyky jazyk_zaloha;
	private string e_text;
	/// <summary>
	/// Column of tabulka for the current language, 0 to 14, in the same order as cislo.
	/// </summary>
	public static int stlpec_jazyku = 0;
	/// <summary>
	/// Per-instance counter cycled by the L and K keys, wrapping between 0 and 14.
	/// </summary>
	int cislo=0;

	/// <summary>
	/// Indexed [column, row]; column 0 holds the lookup keys and the other columns hold the text
	/// for each language.
	/// </summary>
	public static string[,] tabulka;
	/// <summary>
	/// Counts every segment of the split, including an empty one after a final newline; the lookup
	/// loops stop at pocet_riadkov-1, so the last segment is never compared.
	/// </summary>
	public static int pocet_riadkov;
	private int pocet_stlpcov;
	private char lineSeperater = '\n'; // It defines line seperate character
	private char fieldSeperator = '\t'; // It defines field seperate chracter

	void Awake () {
		if (csvFile == null) {
			nacitaj_preklad ();
		}
	}

	void Start () {
		// Only the menu object has "jazyky_btns"; any other object needs a TextMeshProUGUI or a
		// TextMeshPro component.
		if(transform.Find("jazyky_btns")!=null){
			jazyky_btns = transform.Find ("jazyky_btns").gameObject;
			jazyky_hlavny_btn = transform.Find("jazyky_hlavny_btn").gameObject;

			if(_Font2!=null){
				Font2 = _Font2;
				mat_noshadow = _mat_noshadow;
				mat_noshadow_en = _mat_noshadow_en;
			}
			nacitaj_jazyk ();
		}else if (GetComponent<TextMeshProUGUI> () != null) {
			// The starting text becomes the lookup key for every later translation; only preloz2
			// replaces it.
			e_text = GetComponent<TextMeshProUGUI> ().text;
			Font1 = GetComponent<TextMeshProUGUI> ().font;
			mat1 = GetComponent<TextMeshProUGUI> ().fontSharedMaterial;
		} else {
			e_text = GetComponent<TextMeshPro> ().text;
			Font1 = GetComponent<TextMeshPro> ().font;
			mat1 = GetComponent<TextMeshPro> ().fontSharedMaterial;
		}
	}

	void Update(){
		// Every instance reacts to these keys with its own cislo, so the resulting language
		// depends on each instance's count.
		if (Input.GetKeyDown (KeyCode.L)) {
			cislo++;
			if (cislo > 14) {
				cislo = 0;
			}
			zmen_pre_stlacenie_klavesy ();
		}
		if (Input.GetKeyDown (KeyCode.K)) {
			cislo--;
			if (cislo < 0) {
				cislo = 14;
			}
			zmen_pre_stlacenie_klavesy ();
		}
		// Each instance compares the static language with its own last-seen copy, so a change made
		// by any instance is applied to all labels on their next Update.
		if (jazyk_zaloha != jazyk) {
			preloz ();
		}
		jazyk_zaloha = jazyk;
	}

	void uloz_jazyk(){
		PlayerPrefs.SetString ("jazyk", jazyk.ToString());
		PlayerPrefs.Save ();
	}
	
	void nacitaj_jazyk(){
		// On the first run, english is written as the default so the read below always finds a
		// value.
		if (PlayerPrefs.HasKey ("jazyk") == false) {
			jazyk = jazyky.english;
			uloz_jazyk ();
		}

		// A stored string that matches none of these names leaves jazyk as it was.
		string jaz = PlayerPrefs.GetString ("jazyk");
		print("jaz:" + jaz);

		if(jaz == "english"){
			jazyk = jazyky.english;
		}
		if(jaz == "dutch"){
			jazyk = jazyky.dutch;
		}
		if(jaz == "french"){
			jazyk = jazyky.french;
		}
		if(jaz == "german"){
			jazyk = jazyky.german;
		}
		if(jaz == "italian"){
			jazyk = jazyky.italian;
		}
		if(jaz == "japanese"){
			jazyk = jazyky.japanese;
		}
		if(jaz == "korean"){
			jazyk = jazyky.korean;
		}
		if(jaz == "portuguese"){
			jazyk = jazyky.portuguese;
		}
		if(jaz == "russian"){
			jazyk = jazyky.russian;
		}
		if(jaz == "ukranian"){
			jazyk = jazyky.ukranian;
		}
		if(jaz == "chinese"){
			jazyk = jazyky.chinese;
		}
		if(jaz == "spanish"){
			jazyk = jazyky.spanish;
		}
		if(jaz == "traditional_chinese"){
			jazyk = jazyky.traditional_chinese;
		}
		if(jaz == "arabic"){
			jazyk = jazyky.arabic;
		}
		if(jaz == "hebrew"){
			jazyk = jazyky.hebrew;
		}

		nastav_hlavny_btn ();
	}

	/// <summary>
	/// Maps cislo to a language in the same order as the column numbers in preloz.
	/// </summary>
	void zmen_pre_stlacenie_klavesy(){
		if(cislo == 0){
			jazyk = jazyky.english;
		}
		if(cislo == 1){
			jazyk = jazyky.dutch;
		}
		if(cislo == 2){
			jazyk = jazyky.french;
		}
		if(cislo == 3){
			jazyk = jazyky.german;
		}
		if(cislo == 4){
			jazyk = jazyky.italian;
		}
		if(cislo == 5){
			jazyk = jazyky.portuguese;
		}
		if(cislo == 6){
			jazyk = jazyky.spanish;
		}
		if(cislo == 7){
			jazyk = jazyky.russian;
		}
		if(cislo == 8){
			jazyk = jazyky.ukranian;
		}
		if(cislo == 9){
			jazyk = jazyky.japanese;
		}
		if(cislo == 10){
			jazyk = jazyky.korean;
		}
		if(cislo == 11){
			jazyk = jazyky.chinese;
		}
		if(cislo == 12){
			jazyk = jazyky.traditional_chinese;
		}
		if(cislo == 13){
			jazyk = jazyky.arabic;
		}
		if(cislo == 14){
			jazyk = jazyky.hebrew;
		}

		uloz_jazyk ();
		nastav_hlavny_btn ();
	}

	public void jazyky_menu_prid(){
		jazyky_btns.SetActive (true);
	}
	public void jazyky_menu_odid(){
		jazyky_btns.SetActive (false);
	}
	/// <summary>
	/// The button's GameObject name must equal one of these language names; any other name keeps
	/// the current language but still saves it and closes the menu.
	/// </summary>
	public void jazyky_click(GameObject go){

		if(go.name == "english"){
			jazyk = jazyky.english;
		}
		if(go.name == "dutch"){
			jazyk = jazyky.dutch;
		}
		if(go.name == "french"){
			jazyk = jazyky.french;
		}
		if(go.name == "german"){
			jazyk = jazyky.german;
		}
		if(go.name == "italian"){
			jazyk = jazyky.italian;
		}
		if(go.name == "japanese"){
			jazyk = jazyky.japanese;
		}
		if(go.name == "korean"){
			jazyk = jazyky.korean;
		}
		if(go.name == "portuguese"){
			jazyk = jazyky.portuguese;
		}
		if(go.name == "russian"){
			jazyk = jazyky.russian;
		}
		if(go.name == "ukranian"){
			jazyk = jazyky.ukranian;
		}
		if(go.name == "chinese"){
			jazyk = jazyky.chinese;
		}
		if(go.name == "spanish"){
			jazyk = jazyky.spanish;
		}
		if(go.name == "traditional_chinese"){
			jazyk = jazyky.traditional_chinese;
		}
		if(go.name == "arabic"){
			jazyk = jazyky.arabic;
		}
		if(go.name == "hebrew"){
			jazyk = jazyky.hebrew;
		}

		uloz_jazyk ();
		nastav_hlavny_btn ();

		jazyky_menu_odid ();
	}

	/// <summary>
	/// Children of the main button are named after the language values. Only the child whose name
	/// matches jazyk is shown, while "podklad" and "btn" are left untouched.
	/// </summary>
	public void nastav_hlavny_btn(){ //kosmeticka vec ze sa ukaze vybrany jazyk
		// Label instances have no menu and return here, so they can call this without a null
		// reference.
		if(transform.Find("jazyky_btns")==null){
			return;
		}
		foreach (Transform child in jazyky_hlavny_btn.transform){
			if (child.name != "podklad" && child.name != "btn") {
				if (child.name == jazyk.ToString ()) {
					child.gameObject.SetActive(true);
				}else{
					child.gameObject.SetActive(false);
				}
			}
		}
	}
	
	void nacitaj_preklad(){
		print("nacitavam preklad..............................................");

		csvFile = Resources.Load<TextAsset>("translations01");

		// Lines are split on '\n' only, so a '\r' left by CRLF line endings stays at the end of
		// each line's last field.
		string[] lines = csvFile.text.Split (lineSeperater);

		pocet_riadkov = lines.Length;
		// The column count comes from the first line only.
		pocet_stlpcov = lines [0].Split (fieldSeperator).Length;

		tabulka = new string[pocet_stlpcov, pocet_riadkov];

		int tr = -1;
		int tc = -1;

		foreach (string line in lines) {
			// tr advances once per line and tc restarts at -1, so the first field of each line
			// lands in column 0.
			tc = -1;tr++;
			string[] tfields = line.Split (fieldSeperator);
			foreach (string f in tfields) { // parse through each field and populate our array
				tc++;
				tabulka [tc, tr] = f;
			}
		}
	}

	void preloz(){
		// The menu object has no text of its own to translate.
		if(transform.Find("jazyky_btns")!=null){
			return;
		}
		if (jazyk == jazyky.english) {
			stlpec_jazyku = 0;
		}
		if (jazyk == jazyky.dutch) {
			stlpec_jazyku = 1;
		}
		if(jazyk == jazyky.french){
			stlpec_jazyku = 2;
		}
		if(jazyk == jazyky.german){
			stlpec_jazyku = 3;
		}
		if(jazyk == jazyky.italian){
			stlpec_jazyku = 4;
		}
		if(jazyk == jazyky.portuguese){
			stlpec_jazyku = 5;
		}
		if (jazyk == jazyky.spanish) {
			stlpec_jazyku = 6;
		}
		if(jazyk == jazyky.russian){
			stlpec_jazyku = 7;
		}
		if(jazyk == jazyky.ukranian){
			stlpec_jazyku = 8;
		}
		if(jazyk == jazyky.japanese){
			stlpec_jazyku = 9;
		}
		if(jazyk == jazyky.korean){
			stlpec_jazyku = 10;
		}
		if (jazyk == jazyky.chinese) {
			stlpec_jazyku = 11;
		}
		if (jazyk == jazyky.traditional_chinese) {
			stlpec_jazyku = 12;
		}
		if (jazyk == jazyky.arabic) {
			stlpec_jazyku = 13;
		}
		if (jazyk == jazyky.hebrew) {
			stlpec_jazyku = 14;
		}

		TextMeshProUGUI text2 = GetComponent<TextMeshProUGUI> ();
		if (text2 != null) {
			text2.fontStyle = FontStyles.Normal;

			// Columns 7 to 14 (Russian through Hebrew) use Font2. The material is switched to
			// mat_noshadow only when the current material's string form, which includes its name,
			// contains "PUS Material" or "noshadow"; otherwise the material stays. Columns 0 to 6
			// restore Font1 with either mat_noshadow_en or the original material.
			if(stlpec_jazyku>=7){
				if(text2.fontSharedMaterial.ToString().IndexOf("PUS Material")>-1 || text2.fontSharedMaterial.ToString().IndexOf("noshadow")>-1){
					text2.font = Font2;
					text2.fontSharedMaterial = mat_noshadow;
				}else{
					text2.font = Font2;
				}
			}else{
				if(text2.fontSharedMaterial.ToString().IndexOf("noshadow")>-1){
					text2.font = Font1;
					text2.fontSharedMaterial = mat_noshadow_en;
				}else{
					text2.font = Font1;
					text2.fontSharedMaterial = mat1;
				}
			}
			

			if(iba_nastavit_font){
				return;
			}

			bool naslo=false;
			// Keys are compared after normalizing, so every matching row is applied and the last
			// match wins; for example, "Play!" and "play" both normalize to "play".
			for (int n = 0; n < pocet_riadkov-1; n++) {
				if (regex (e_text) == regex(tabulka [0, n])) {
					naslo = true;
					// With naprekladat_RTL set, Arabic and Hebrew show the column-0 key text, and
					// continue skips the right-to-left update, so that flag keeps its previous
					// value.
					if (naprekladat_RTL) {
						if(stlpec_jazyku == 13 || stlpec_jazyku == 14){
							text2.text = tabulka [0, n];
							continue;
						}
					}

					text2.text = (tabulka [stlpec_jazyku, n]);

					if(stlpec_jazyku == 13 || stlpec_jazyku == 14){
						text2.isRightToLeftText = true;
					}else{
						text2.isRightToLeftText = false;
					}
				}
			}
			// Texts containing "_txt" are exempt from the missing-text log, which reads
			// transform.parent and so expects the object to have a parent.
			if (!naslo) {
				if (e_text.IndexOf ("_txt") == -1) {
					print ("<color=red>TEXT NENAJDENY! - gameobject:  </color>" + name + "          parent:  " + transform.parent.name + "        text:" + e_text);
				}
			}
		}

		// Same steps as above for a world-space TextMeshPro.
		TextMeshPro text = GetComponent<TextMeshPro> ();
		if (text != null) {
			text.fontStyle = FontStyles.Normal;

			if(stlpec_jazyku>=7){
				if(text.fontSharedMaterial.ToString().IndexOf("PUS Material")>-1 || text.fontSharedMaterial.ToString().IndexOf("noshadow")>-1){
					text.font = Font2;
					text.fontSharedMaterial = mat_noshadow;
				}else{
					text.font = Font2;
				}
			}else{
				if(text.fontSharedMaterial.ToString().IndexOf("noshadow")>-1){
					text.font = Font1;
					text.fontSharedMaterial = mat_noshadow_en;
				}else{
					text.font = Font1;
					text.fontSharedMaterial = mat1;
				}
			}

			if(iba_nastavit_font){
				return;
			}

			bool naslo=false;
			for (int n = 0; n < pocet_riadkov-1; n++) {
				if (regex (e_text) == regex(tabulka [0, n])) {
					naslo = true;
					if (naprekladat_RTL) {
						if(stlpec_jazyku == 13 || stlpec_jazyku == 14){
							text.text = tabulka [0, n];
							continue;
						}
					}

					text.text = (tabulka [stlpec_jazyku, n]);

					if(stlpec_jazyku == 13 || stlpec_jazyku == 14){
						text.isRightToLeftText = true;
					}else{
						text.isRightToLeftText = false;
					}
				}
			}
			if (!naslo) {
				if (e_text.IndexOf ("_txt") == -1) {
					print ("<color=red>TEXT NENAJDENY! - gameobject:  </color>" + name + "          parent:  " + transform.parent.name + "        text:" + e_text);
				}
			}
		}
	}

	/// <summary>
	/// Takes the label's current text as the new key before translating, which lets code that
	/// changes the text get it translated; it reads TextMeshProUGUI only.
	/// </summary>
	public void preloz2(){
		e_text = GetComponent<TextMeshProUGUI> ().text;
		preloz ();
	}

	/// <summary>
	/// Removes every character that is not a word character, dot or underscore, then lowercases;
	/// for example, "Start Game!" becomes "startgame".
	/// </summary>
	private string regex(string s){
		s = System.Text.RegularExpressions.Regex.Replace(s, @"[^\w\._]", string.Empty);
		s = s.ToLower();
		return s;
	}
}
