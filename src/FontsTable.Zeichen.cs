namespace JalmeRia
{
	internal partial class FontsTable
	{
		/// <summary>
		/// The characters of the glyphs in fonts, in the same order; C and K share one glyph.
		/// </summary>
		private const string zeichen = "ABCILMNPSTUVWXY0123456789-ÄÖÜ";

		private static readonly byte[] leer = new byte[6];

		/// <summary>
		/// Returns the columns of the glyph for ch in the given variant (the ISOFont setting), ready
		/// for drawChar. Letters are looked up in upper case, and a character without a glyph, such
		/// as the space, gives an empty 6-column cell. The table keeps a glyph's top row in bit 1,
		/// drawChar lights bit 1 in the bottom row, so bits 1 to 7 are mirrored here.
		/// </summary>
		public static byte[] zeichenSpalten(char ch, int variante)
		{
			ch = char.ToUpper(ch);
			int index = zeichen.IndexOf(ch == 'K' ? 'C' : ch);
			if (index < 0) {
				return leer;
			}
			byte[] glyph = fonts[index][variante];
			byte[] spalten = new byte[glyph.Length];
			for (int i = 0; i < glyph.Length; i++) {
				int b = glyph[i] & 1;
				for (int bit = 1; bit <= 7; bit++) {
					if ((glyph[i] & (1 << bit)) != 0) {
						b |= 1 << (8 - bit);
					}
				}
				spalten[i] = (byte)b;
			}
			return spalten;
		}
	}
}
