/*
 * Checks the main dialog's LED simulation as pixels on screen, and checks the glyph lookup of
 * FontsTable. Play builds a dialog with one new memory selected and starts the simulation.
 * StartSimulation then disables scrollTimer, so frames advance only when Tick calls TI_scroll_Tick
 * directly. Tick pumps messages after its frames so the PictureBox paints before LitPerRow copies
 * it from the screen. Every test stops the simulation and disposes the dialog in finally.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace JalmeRia.Tests
{
	[TestFixture, RequiresSTA]
	public class SimulatorTests
	{
		static byte[] Glyph(char ch, int variant)
		{
			// The glyph table is reached by reflection, using its type name and the static method
			// zeichenSpalten.
			Type fonts = typeof(SpeicherDialog).Assembly.GetType("JalmeRia.FontsTable");
			return (byte[])fonts.GetMethod("zeichenSpalten").Invoke(null, new object[] { ch, variant });
		}

		/// <summary>
		/// Lit LEDs per LED row (0 at the top) of the display, read back from the screen.
		/// </summary>
		static int[] LitPerRow(PictureBox display)
		{
			int[] lit = new int[8];
			// CopyFromScreen reads the actual screen, so the counts depend on the PictureBox being
			// shown and not covered.
			using (Bitmap shot = new Bitmap(display.Width, display.Height)) {
				using (Graphics g = Graphics.FromImage(shot)) {
					g.CopyFromScreen(display.PointToScreen(Point.Empty), Point.Empty, display.Size);
				}
				for (int row = 0; row < 8; row++) {
					for (int col = 0; col < display.Width / 7; col++) {
						// Samples the pixel at offset 3 inside each 7-pixel LED cell. For example,
						// a 700-pixel-wide box gives 100 samples per row over 8 rows.
						Color c = shot.GetPixel(col * 7 + 3, row * 7 + 3);
						// A sample counts as lit when it is strongly red with little green.
						if (c.R > 128 && c.G < 100)
							lit[row]++;
					}
				}
			}
			return lit;
		}

		/// <summary>
		/// Selects a new memory with the text and starts the simulation; the test ticks it.
		/// </summary>
		static SpeicherDialog Play(string text)
		{
			SpeicherDialog sd = Start.Main();
			Start.AddMemory(sd, "T1", text);
			DataGridView grid = Start.Grid(sd);
			// Row 1 is taken to be the memory just added.
			grid.CurrentCell = grid.Rows[1].Cells[0];
			StartSimulation(sd);
			return sd;
		}

		static void StartSimulation(SpeicherDialog sd)
		{
			Priv.Click(sd, "BT_start_Click");
			// Stops the timer-driven scrolling that BT_start_Click enabled, so only the test's
			// calls to Tick move the display.
			Priv.Get<System.Timers.Timer>(sd, "scrollTimer").Enabled = false;
		}

		static void Tick(SpeicherDialog sd, int ticks)
		{
			for (int tick = 0; tick < ticks; tick++) {
				Priv.Call(sd, "TI_scroll_Tick", null, EventArgs.Empty);
			}
			Application.DoEvents();
		}

		static void StopAndClose(SpeicherDialog sd)
		{
			// The start button toggles, so a second click stops the simulation before the dialog
			// is disposed.
			Priv.Click(sd, "BT_start_Click");
			sd.Dispose();
		}

		[Test]
		public void StartedSimulationScrollsUprightText()
		{
			SpeicherDialog sd = Play("T");
			try {
				Tick(sd, 120);
				int[] lit = LitPerRow(Priv.Get<PictureBox>(sd, "PB_anzeige"));
				Assert.Greater(lit[7], 0, "lit LEDs appear");
				// The requirement that row 1 be more than three times as lit as row 7 would fail
				// for text drawn upside down.
				Assert.Greater(lit[1], 3 * lit[7], "the T's bar is in the top row");
			} finally {
				StopAndClose(sd);
			}
		}

		[Test]
		public void TextEndingInPictogramPlaysOnPastItsEnd()
		{
			SpeicherDialog sd = Play("12 <GRAFIK1>");
			try {
				int restarts = 0, last = 0;
				for (int tick = 0; tick < 200; tick++) {
					Tick(sd, 1);
					int current = Priv.Get<int>(sd, "currentChar");
					// A drop in currentChar counts as the text starting over. More than one
					// restart within 200 ticks is required.
					if (current < last)
						restarts++;
					last = current;
				}
				PictureBox display = Priv.Get<PictureBox>(sd, "PB_anzeige");
				int[] before = LitPerRow(display);
				Tick(sd, 25);
				Assert.Greater(restarts, 1, "the text starts again");
				// Compares the lit counts per row before and after 25 more ticks.
				Assert.AreNotEqual(before, LitPerRow(display), "the panel keeps changing");
			} finally {
				StopAndClose(sd);
			}
		}

		[Test]
		public void StartAgainReleasesThePreviousDisplay()
		{
			SpeicherDialog sd = Play("T");
			try {
				Graphics previous = null;
				for (int start = 0; start < 4; start++) {
					Tick(sd, 1);
					// Mono's finalizer disposes a dropped Graphics; while its HDC is still out that
					// throws ObjectBusy and ends the program.
					if (previous != null)
						previous.Dispose();
					// The Graphics in use in this round is kept, and it is disposed at the start
					// of the next round, after the stop and restart below.
					previous = Priv.Get<Graphics>(sd, "anzeigeGraphic");
					Priv.Click(sd, "BT_start_Click");
					StartSimulation(sd);
				}
			} finally {
				StopAndClose(sd);
			}
		}

		[Test]
		public void GlyphLookup()
		{
			// A character with no glyph gives six zero columns.
			Assert.AreEqual(new byte[6], Glyph(' ', 0), "no glyph: blank cell");
			Assert.AreEqual(Glyph('C', 1), Glyph('k', 1), "K uses the C/K glyph, letters in upper case");
			Assert.AreEqual(new byte[] { 0, 126, 136, 136, 136, 126 }, Glyph('A', 1), "variant 1, bits 1 to 7 mirrored");
			Assert.AreEqual(new byte[] { 0, 254, 8, 8, 8, 254 }, Glyph('A', 0), "variant 0");
		}
	}
}
