/*
 * Holds a static table of byte patterns for a dot-matrix display, grouped into entries labelled by
 * the characters in the inline comments. The class keeps no logic or state beyond this one array,
 * so callers read whatever entry and variant they need by index. Each entry pairs two byte rows,
 * so the lookup takes the entry position, the variant (0 or 1) and a byte position within that
 * row. Because the class is partial, this table is only the data part of the type.
 */
namespace JalmeRia
{
	/// <summary>
	/// Fonts for dotmatrix display
	/// </summary>
	internal partial class FontsTable
	{
		/// <summary>
		/// Jagged array indexed as fonts[entry][variant][byte], holding 29 entries that each
		/// contain exactly two byte arrays. Entries are found by position only, not by character,
		/// so inserting, removing or reordering an entry shifts the index of every entry after it,
		/// and any caller that maps characters to indices must change with it. Rows do not share
		/// one width: most are five to seven bytes long, the entry labelled "1" has four, and the
		/// one labelled "-" has two, so code that walks a row must use its own Length and not a
		/// fixed count. In some entries, such as the one labelled "B", the two variants differ,
		/// while in others, like the digits, both variants hold identical bytes. The field is
		/// public and neither readonly nor copied on access, so any code that holds the reference
		/// can overwrite bytes or whole rows for every later reader.
		/// </summary>
		public static byte[][][] fonts = { 
											 new byte[][]{ //A
															 new byte[]{0,254,32,32,32,254},
															 new byte[]{0,252,34,34,34,252},
														 },
											 new byte[][]{ //B
															 new byte[]{0,254,130,130,130,254},															
															 new byte[]{0,254,146,146,146,108},
														 },														 
											 new byte[][]{ //C/K
															 new byte[]{0,254,130,130,130,254},															
															 new byte[]{0,254,16,40,68,130},
														 },														 
											 new byte[][]{ //I
															 new byte[]{0,252,130,130,130,252},															
															 new byte[]{0,254,16,16,16,254},
														 },														 
											 new byte[][]{ //L
															 new byte[]{0,254,128,128,128,128},															
															 new byte[]{0,254,16,16,16,16},
														 },														 
											 new byte[][]{ //M
															 new byte[]{0,254,4,8,4,254},															
															 new byte[]{0,254,4,8,4,254},
														 },														 
											 new byte[][]{ //N
															 new byte[]{0,254,4,16,64,254},															
															 new byte[]{0,254,8,16,32,254},
														 },														 
											 new byte[][]{ //P
															 new byte[]{0,254,18,18,18,14},															
															 new byte[]{0,254,18,18,18,12},
														 },														 
											 new byte[][]{ //S	
															 new byte[]{0,76,146,146,146,100},															
															 new byte[]{0,76,146,146,146,100},															
														 },														 
											 new byte[][]{ //T										
															 new byte[]{2,2,254,2,2},															
															 new byte[]{2,2,254,2,2},															
														 },														 
											 new byte[][]{ //U													
															 new byte[]{0,254,128,128,128,254},															
															 new byte[]{0,254,128,128,128,254},															
														 },														 
											 new byte[][]{ //V												
															 new byte[]{6,24,96,128,96,24,6},
															 new byte[]{6,24,96,128,96,24,6},
														 },	
											 new byte[][]{ //W																													 
															 new byte[]{6,24,96,120,96,24,6},
															 new byte[]{6,24,96,120,96,24,6},
														 },	
											 new byte[][]{ //X
															 new byte[]{130,68,40,16,40,68,130},
															 new byte[]{130,68,40,16,40,68,130},
														 },	
											 new byte[][]{ //Y	
															 new byte[]{4,8,16,224,16,8,4},																
															 new byte[]{4,8,16,224,16,8,4},																
														 }, 
											 new byte[][]{ //0
															 new byte[]{124,162,146,138,124},
															 new byte[]{124,162,146,138,124},
														 },
											 new byte[][]{ //1
															 new byte[]{8,136,248,128},
															 new byte[]{8,136,248,128},
														 },													 
											 new byte[][]{ //2
															 new byte[]{196,162,146,138,132},
															 new byte[]{196,162,146,138,132},
														 },													 
											 new byte[][]{ //3
															 new byte[]{68,130,146,146,108},
															 new byte[]{68,130,146,146,108},
														 },													 
											 new byte[][]{ //4
															 new byte[]{8,24,40,72,248},
															 new byte[]{8,24,40,72,248},
														 },													 
											 new byte[][]{ //5
															 new byte[]{94,146,146,146,98},
															 new byte[]{94,146,146,146,98},
														 },													 
											 new byte[][]{ //6
															 new byte[]{56,84,146,146,98},
															 new byte[]{56,84,146,146,98},
														 },													 
											 new byte[][]{ //7
															 new byte[]{2,194,50,10,6},
															 new byte[]{2,194,50,10,6},
														 },													 
											 new byte[][]{ //8
															 new byte[]{108,146,146,146,108},
															 new byte[]{108,146,146,146,108},
														 },													 
											 new byte[][]{ //9
															 new byte[]{12,146,146,82,60},
															 new byte[]{12,146,146,82,60},
														 },
											 new byte[][]{ //-
															 new byte[]{16,16},
															 new byte[]{16,16},
														 },
											 new byte[][]{ //Ä				
															 new byte[]{255,254,32,32,32,19,135},
															 new byte[]{255,252,34,34,34,19,135},	
														 },	
											 new byte[][]{ //Ö					
															 new byte[]{0,254,130,130,130,254},															
															 new byte[]{1,130,84,8,84,130,128},
														 },
											 new byte[][]{ //Ü										
															 new byte[]{0,254,128,128,128,254},															
															 new byte[]{0,254,128,128,128,254},															
														 },														 
										};
	}
}
