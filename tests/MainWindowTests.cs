/*
 * NUnit tests that drive the main window through its grid and its non-public handlers, using Start
 * and Priv from the helpers. SetUp opens a fresh, shown SpeicherDialog for each test and TearDown
 * disposes it, so no data carries from one test to the next. Steps that open a modal window are
 * wrapped in Dialogs, which answers it and records its title for the asserts. Grid steps are
 * followed by Application.DoEvents, so work the grid has posted runs before anything is checked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace JalmeRia.Tests
{
	[TestFixture, RequiresSTA]
	public class MainWindowTests
	{
		/// <summary>
		/// Replaced in every SetUp and disposed in TearDown.
		/// </summary>
		SpeicherDialog sd;

		[SetUp]
		public void Open()
		{
			sd = Start.Main();
		}

		[TearDown]
		public void Close()
		{
			sd.Dispose();
		}

		[Test]
		public void SavedFileReadsBackAndNewLeavesOnlyStandard()
		{
			Start.AddMemory(sd, "LAUF", "<BLINKEN>Hallo");
			// Values follow the Event columns of JalmeRiaDaten: Aktiv, SpeicherName, Minute 05,
			// Stunde 07, an empty WochenTag, MonatsTag 03, Monat Mrz, and empty Jahr, Typ, Status
			// and timesort.
			sd.getDataset().Tables["Event"].Rows.Add(new object[] { true, "LAUF", "05", "07", "", "03", "Mrz", "", "", "", "" });
			string file = Path.Combine(Path.GetTempPath(), "jalmeria-test.xml");
			// The file name is put into SFD_speicher before speichern, which the test expects to
			// return true.
			Priv.Get<SaveFileDialog>(sd, "SFD_speicher").FileName = file;
			Assert.IsTrue(sd.speichern());

			// With changedFlag cleared, the New handler runs as it does on an unchanged file.
			Priv.Set(sd, "changedFlag", false);
			Priv.Click(sd, "neuToolStripMenuItem_Click");
			DataTable speicher = sd.getDataset().Tables["Speicher"];
			Assert.AreEqual(1, speicher.Rows.Count);
			Assert.AreEqual("STANDARD", speicher.Rows[0]["SpeicherName"]);
			Assert.AreEqual(0, sd.getDataset().Tables["Event"].Rows.Count);

			Priv.Call(sd, "readFile", File.OpenRead(file), file);
			Assert.AreEqual("<BLINKEN>Hallo", speicher.Rows.Find("LAUF")["SpeicherText"]);
			DataRow timer = sd.getDataset().Tables["Event"].Rows[0];
			// Only the filled columns are compared; the empty ones are left out.
			Assert.AreEqual(new object[] { true, "LAUF", "05", "07", "03", "Mrz" },
				new object[] { timer["Aktiv"], timer["SpeicherName"], timer["Minute"], timer["Stunde"], timer["MonatsTag"], timer["Monat"] });
			StringAssert.EndsWith("jalmeria-test.xml", sd.Text);
		}

		[Test]
		public void TagsTurnIntoCodesAndBack()
		{
			// Tags and codes pair up index by index; the third argument of AreEqual names the tag
			// that failed.
			string[] tags = { "<BLINKEN>", "<EINBLENDEN>", "<STERN>", "<LANGSAM>", "<EINSCHIESSEN>", "<SCHNELL>", "<TEMPERATUR>",
				"<ÜBERBLENDEN>", "<WISCHEN>", "<NORMAL>", "<DATUM>", "<ZENTRIERT>", "<ZEIT>", "<VERTIKAL>", "<BREIT>" };
			char[] codes = { Control.TEXTSTEUERSCHRIFT_BLINKEN, Control.TEXTSTEUERSCHRIFT_EINBLENDEN, Control.TEXTSTEUERSCHRIFT_STERN,
				Control.TEXTSTEUERSCHRIFT_LANGSAM, Control.TEXTSTEUERSCHRIFT_EINSCHIESSEN, Control.TEXTSTEUERSCHRIFT_SCHNELL,
				Control.TEXTSTEUERSCHRIFT_TEMPERATUR, Control.TEXTSTEUERSCHRIFT_UEBERBLENDEN, Control.TEXTSTEUERSCHRIFT_WISCHEN,
				Control.TEXTSTEUERSCHRIFT_NORMAL, Control.TEXTSTEUERSCHRIFT_DATUM, Control.TEXTSTEUERSCHRIFT_ZENTRIEREN,
				Control.TEXTSTEUERSCHRIFT_UHRZEIT, Control.TEXTSTEUERSCHRIFT_VERTIKAL, Control.TEXTSTEUERSCHRIFT_BREIT };
			for (int i = 0; i < tags.Length; i++) {
				Assert.AreEqual(codes[i].ToString(), Priv.Call(sd, "parseToString", tags[i]), tags[i]);
			}
			// With a number, a tag becomes its code followed by one parameter char: pictogram 3
			// gives char 4, TEMPERATUR2 gives the TEMPFESTKOMMASTELLEN code and char 2, and PAUSE5
			// gives char 5. The € sign becomes the single euro byte.
			Assert.AreEqual(Control.TEXTSTEUERSCHRIFT_GRAFIK + "\u0004" + Control.TEXTSTEUERSCHRIFT_TEMPFESTKOMMASTELLEN + "\u0002"
				+ Control.TEXTSTEUERSCHRIFT_PAUSE + "\u0005" + Control.TEXTSTEUERSCHRIFT_EUROZEICHEN,
				Priv.Call(sd, "parseToString", "<GRAFIK3><TEMPERATUR2><PAUSE5>€"));

			// Plain letters between the tags check that the way back restores the text unchanged.
			string text = "A" + String.Join("b", tags) + "<GRAFIK3><TEMPERATUR2><PAUSE5>Z";
			Assert.AreEqual(text, Priv.Call(sd, "parseToTextBox", Priv.Call(sd, "parseToString", text)));
		}

		/// <summary>
		/// Calls the row handler directly on row 0. It returns an empty string for an accepted name
		/// with no error, otherwise the row's error text, prefixed with "abgelehnt: " when the row
		/// was refused.
		/// </summary>
		string Validate(string name)
		{
			DataGridView grid = Start.Grid(sd);
			grid.Rows[0].Cells["SpeicherName"].Value = name;
			DataGridViewCellCancelEventArgs e = new DataGridViewCellCancelEventArgs(0, 0);
			Priv.Call(sd, "DG_speicher_RowValidating", grid, e);
			return (e.Cancel ? "abgelehnt: " : "") + grid.Rows[0].ErrorText;
		}

		[Test]
		public void MemoryNameRule()
		{
			// Lauf_12 passes; an empty name is refused, and so is Müll, with its umlaut, under the
			// message about letters.
			Assert.AreEqual("", Validate("Lauf_12"));
			StringAssert.StartsWith("abgelehnt: Der Speichername muss angegeben werden", Validate(""));
			StringAssert.StartsWith("abgelehnt: Der Speichername muss aus Buchstaben", Validate("Müll"));
		}

		/// <summary>
		/// Commits the value through the grid's own edit path; DoEvents then runs whatever that
		/// posted.
		/// </summary>
		static void TypeName(DataGridView grid, int row, string name)
		{
			grid.CurrentCell = grid.Rows[row].Cells[0];
			grid.BeginEdit(true);
			grid.EditingControl.Text = name;
			grid.EndEdit();
			Application.DoEvents();
		}

		/// <summary>
		/// Several rounds of DoEvents, so callbacks posted by other callbacks also run.
		/// </summary>
		static void Settle()
		{
			for (int i = 0; i < 10; i++)
				Application.DoEvents();
		}

		[Test]
		public void NameTypedIntoNewRowLineAddsMemoryAndKeepsOthers()
		{
			DataGridView grid = Start.Grid(sd);
			Start.AddMemory(sd, "WERBUNG", "w");
			// Starting on row 0 makes the step to the new-row line a move from another row.
			grid.CurrentCell = grid.Rows[0].Cells[0];
			TypeName(grid, grid.NewRowIndex, "NEU");
			DataTable speicher = sd.getDataset().Tables["Speicher"];
			Assert.AreEqual(3, speicher.Rows.Count);
			Assert.AreEqual(new object[] { "STANDARD", "WERBUNG", "NEU" }, new[] { speicher.Rows[0][0], speicher.Rows[1][0], speicher.Rows[2][0] });
		}

		/// <summary>
		/// The timeout ends the test if refusing and re-entering the row keeps going without
		/// settling.
		/// </summary>
		[Test, Timeout(20000)]
		public void RefusedNameKeepsItsRowAndSettlesWithinIt()
		{
			DataGridView grid = Start.Grid(sd);
			Start.AddMemory(sd, "WERBUNG", "w");
			// The hyphen breaks the name rule, so leaving row 1 is refused from here on.
			TypeName(grid, 1, "SALE-1");
			// The handler puts the user back in row 1, which the assert below checks.
			grid.CurrentCell = grid.Rows[0].Cells[0];
			Application.DoEvents();
			Assert.AreEqual(1, grid.CurrentCell.RowIndex, "a refused name keeps the user in its row");
			// Validation runs only when a row is left, so a move to another column of the same row
			// stands.
			grid.CurrentCell = grid.Rows[1].Cells[1];
			Settle();
			Assert.AreEqual(new[] { 1, 1 }, new[] { grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex }, "a move within the row stays");
			grid.CurrentCell = grid.Rows[0].Cells[0];
			Application.DoEvents();
			Assert.AreEqual(1, grid.CurrentCell.RowIndex, "the name stays refused");
			StringAssert.StartsWith("Der Speichername muss aus Buchstaben", grid.Rows[1].ErrorText);
		}

		[Test]
		public void NewRowLineReportsDuplicateOnceAndEmptyNotAtAll()
		{
			DataGridView grid = Start.Grid(sd);
			Start.AddMemory(sd, "WERBUNG", "w");
			DataTable speicher = sd.getDataset().Tables["Speicher"];
			using (Dialogs answer = new Dialogs(DialogResult.OK)) {
				// Lower case still clashes with WERBUNG, and exactly one window titled Fehler 06
				// is expected.
				TypeName(grid, grid.NewRowIndex, "werbung");
				Settle();
				Assert.AreEqual(new[] { "Fehler 06" }, answer.Seen.ToArray(), "a duplicate name reports once");
				// Drops the typed name, so the new-row line is empty again before the next edit.
				grid.CancelEdit();
				answer.Seen.Clear();
				grid.BeginEdit(true);
				// A click on another memory, as the mouse gives it.
				System.Drawing.Rectangle other = grid.GetCellDisplayRectangle(0, 1, false);
				MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, other.X + 5, other.Y + 5, 0);
				// Called directly so the grid sees the press and release as it would from a real
				// click.
				Priv.Call(grid, "OnMouseDown", click);
				Priv.Call(grid, "OnMouseUp", click);
				Settle();
				Assert.AreEqual(0, answer.Seen.Count, "leaving the empty new-row line shows nothing");
				Assert.AreEqual(1, grid.CurrentCell.RowIndex);
				// Saving while the empty new-row line is in edit must not try to commit it.
				grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0];
				grid.BeginEdit(true);
				Priv.Get<SaveFileDialog>(sd, "SFD_speicher").FileName = Path.Combine(Path.GetTempPath(), "jalmeria-test.xml");
				Priv.Click(sd, "speichernToolStripMenuItem_Click");
				Settle();
				Assert.AreEqual(0, answer.Seen.Count, "saving with the empty new-row line in edit shows nothing");
			}
			// Only STANDARD and WERBUNG remain; neither the duplicate nor the empty line added a
			// row.
			Assert.AreEqual(2, speicher.Rows.Count);
		}

		[Test]
		public void EditorHandsBackTextWithPictogram()
		{
			Start.AddMemory(sd, "LAUF", "Hallo ");
			DataGridView grid = Start.Grid(sd);
			// Runs on the open editor before Dialogs clicks OK: it checks that there are ten
			// pictogram buttons and clicks pictogram 3.
			using (Dialogs answer = new Dialogs(DialogResult.OK, delegate(Form editor) {
				FlowLayoutPanel pictograms = Priv.Get<FlowLayoutPanel>(editor, "FP_grafik");
				Assert.AreEqual(10, pictograms.Controls.Count);
				((Button)pictograms.Controls[3]).PerformClick();
			})) {
				// A double-click on a column header comes with row index -1 and opens nothing.
				Priv.Call(sd, "DG_speicher_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, -1));
				Assert.AreEqual(0, answer.Seen.Count);
				// Row 1 is LAUF, after STANDARD; the editor appends the pictogram because init
				// leaves the cursor at the end.
				Priv.Call(sd, "DG_speicher_CellDoubleClick", grid, new DataGridViewCellEventArgs(1, 1));
			}
			Assert.AreEqual("Hallo <GRAFIK3>", sd.getDataset().Tables["Speicher"].Rows.Find("LAUF")["SpeicherText"]);
		}

		[Test]
		public void RemoveOnSortedGridRemovesSelectedMemory()
		{
			Start.AddMemory(sd, "ERSTER", "a");
			Start.AddMemory(sd, "ZWEITER", "z");
			DataGridView grid = Start.Grid(sd);
			// Sorting by text descending puts ZWEITER ("z") in display row 0, while table row 0 is
			// STANDARD, so removing by grid index from the table would hit the wrong memory.
			grid.Sort(grid.Columns["SpeicherText"], ListSortDirection.Descending);
			grid.CurrentCell = grid.Rows[0].Cells[0];
			Assert.AreEqual("ZWEITER", grid.CurrentRow.Cells[0].Value);
			using (Dialogs answer = new Dialogs(DialogResult.Yes)) {
				// Dialogs answers Yes to the confirmation, whose title is asserted.
				Priv.Click(sd, "BT_löschen_Click");
				Assert.AreEqual(new[] { "Speicher entfernen?" }, answer.Seen.ToArray());
			}
			DataTable speicher = sd.getDataset().Tables["Speicher"];
			Assert.IsNull(speicher.Rows.Find("ZWEITER"));
			Assert.IsNotNull(speicher.Rows.Find("ERSTER"));
		}
	}
}
