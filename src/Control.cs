namespace JalmeRia
{
	/// <summary>
	/// Text control codes of the sign. Each stands for one tag of the editor's text form. They are
	/// distinct chars below ' ' and avoid 0 (end of text), 1..8 (parameter bytes), CR, LF and ESC.
	/// </summary>
	public static class Control
	{
		public const char TEXTSTEUERSCHRIFT_BLINKEN = (char)0x0B;
		public const char TEXTSTEUERSCHRIFT_EINBLENDEN = (char)0x0C;
		public const char TEXTSTEUERSCHRIFT_GRAFIK = (char)0x0E;
		public const char TEXTSTEUERSCHRIFT_STERN = (char)0x0F;
		public const char TEXTSTEUERSCHRIFT_LANGSAM = (char)0x10;
		public const char TEXTSTEUERSCHRIFT_EINSCHIESSEN = (char)0x11;
		public const char TEXTSTEUERSCHRIFT_SCHNELL = (char)0x12;
		public const char TEXTSTEUERSCHRIFT_TEMPERATUR = (char)0x13;
		public const char TEXTSTEUERSCHRIFT_TEMPFESTKOMMASTELLEN = (char)0x14;
		public const char TEXTSTEUERSCHRIFT_UEBERBLENDEN = (char)0x15;
		public const char TEXTSTEUERSCHRIFT_WISCHEN = (char)0x16;
		public const char TEXTSTEUERSCHRIFT_NORMAL = (char)0x17;
		public const char TEXTSTEUERSCHRIFT_DATUM = (char)0x18;
		public const char TEXTSTEUERSCHRIFT_PAUSE = (char)0x19;
		public const char TEXTSTEUERSCHRIFT_ZENTRIEREN = (char)0x1A;
		public const char TEXTSTEUERSCHRIFT_UHRZEIT = (char)0x1C;
		public const char TEXTSTEUERSCHRIFT_VERTIKAL = (char)0x1D;
		public const char TEXTSTEUERSCHRIFT_BREIT = (char)0x1E;
		public const char TEXTSTEUERSCHRIFT_UNBEKANNT = (char)0x1F;

		/// <summary>
		/// The euro sign in the editor, and the byte the sign shows as euro (0x80, as in
		/// Windows-1252); it goes out unchanged through ISO-8859-1.
		/// </summary>
		public const string TEXTSTEUERSCHRIFT_EUROZEICHEN_STR = "€";
		public const char TEXTSTEUERSCHRIFT_EUROZEICHEN = (char)0x80;
	}
}
