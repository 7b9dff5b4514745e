/// <summary>
/// The languages of the menu; jazyky_skript saves and reads them by these names.
/// </summary>
public enum jazyky {
	english, dutch, french, german, italian, japanese, korean, portuguese, russian, ukranian, chinese, spanish, traditional_chinese, arabic, hebrew
}
