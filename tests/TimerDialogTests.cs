/*
 * Checks TimerDialog's editing of the main dialog's Event table. SetUp creates a main dialog with
 * the memory LAUF and takes the timer dialog it holds in myTD. Grid binds that dialog to the
 * dataset with initTD, shows it and pumps messages so DG_events has rows. Tests add rows with Add
 * and call private handlers through Priv. They check padding, month names, day clamping and
 * timesort values, and also repeating, deleting, the Timer menu path and the renaming of memories.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NUnit.Framework;

namespace JalmeRia.Tests
{
	[TestFixture, RequiresSTA]
	public class TimerDialogTests
	{
		SpeicherDialog sd;
		TimerDialog td;
		DataTable events;

		[SetUp]
		public void Open()
		{
			sd = Start.Main();
			Start.AddMemory(sd, "LAUF", "Hallo");
			events = sd.getDataset().Tables["Event"];
			td = Priv.Get<TimerDialog>(sd, "myTD");
		}

		[TearDown]
		public void Close()
		{
			// Disposed before the main dialog that holds it.
			td.Dispose();
			sd.Dispose();
		}

		DataGridView Grid()
		{
			td.initTD(sd.getDataset());
			td.Show();
			Application.DoEvents();
			return Priv.Get<DataGridView>(td, "DG_events");
		}

		void Add(string minute, string stunde, string tag, string monat, string jahr)
		{
			// Same eleven-column Event layout as in the serial tests. jahr goes into the eighth
			// column.
			events.Rows.Add(new object[] { true, "LAUF", minute, stunde, "", tag, monat, jahr, "", "", "" });
		}

		static string Ticks(int jahr, int monat, int tag, int stunde, int minute)
		{
			// timesort is the tick count of the timer's moment, with seconds set to zero,
			// formatted with TimerDialog.TIMESORT_FORMATSTRING.
			return new DateTime(jahr, monat, tag, stunde, minute, 0).Ticks.ToString(TimerDialog.TIMESORT_FORMATSTRING);
		}

		[Test]
		public void CheckPadsFillsNamesClampsAndRefusesBadMinute()
		{
			Add("5", "7", "", "", "");
			Add("", "", "03", "Jan", "");
			Add("15", "08", "10", "3", "");
			Add("00", "12", "31", "Apr", "");
			Add("00", "12", "29", "Feb", "24");
			Add("00", "12", "29", "Feb", "25");
			DataGridView grid = Grid();

			// checkEvents fixes the rows in place and returns true while no row is faulty.
			Assert.IsTrue((bool)Priv.Call(td, "checkEvents"));
			Assert.AreEqual(new object[] { "05", "07" }, new[] { events.Rows[0]["Minute"], events.Rows[0]["Stunde"] }, "one digit padded");
			Assert.AreEqual(new object[] { "00", "00" }, new[] { events.Rows[1]["Minute"], events.Rows[1]["Stunde"] }, "a day without a time");
			Assert.AreEqual("Mrz", events.Rows[2]["Monat"], "month number turned into its name");
			Assert.AreEqual("30", events.Rows[3]["MonatsTag"], "31 in April");
			// With no year given, the current year is used: 31 becomes 30 and timesort is 30 April
			// at 12:00.
			Assert.AreEqual(Ticks(DateTime.Now.Year, 4, 30, 12, 0), events.Rows[3]["timesort"]);
			// Year 24 keeps the 29th and year 25 turns it into the 28th, so the jahr column
			// decides the leap-year check.
			Assert.AreEqual("29", events.Rows[4]["MonatsTag"], "29 February in a leap year");
			Assert.AreEqual("28", events.Rows[5]["MonatsTag"], "29 February in a common year");

			Add("75", "12", "", "", "");
			Application.DoEvents();
			// Minute 75 makes checkEvents return false and sets an error text on the new grid row
			// 6.
			Assert.IsFalse((bool)Priv.Call(td, "checkEvents"));
			StringAssert.StartsWith("Der Wert für Minuten muss", grid.Rows[6].ErrorText);
			FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
			using (Dialogs answer = new Dialogs(DialogResult.OK)) {
				Priv.Call(td, "TimerDialog_FormClosing", td, closing);
				Assert.AreEqual(new[] { "Fehler" }, answer.Seen.ToArray());
			}
			// Closing with a faulty row shows one Fehler box and cancels the close.
			Assert.IsTrue(closing.Cancel, "the dialog stays open while a row is faulty");
		}

		[Test]
		public void RepeatCopiesSelectedRowWithDatesMovedOn()
		{
			Add("15", "08", "30", "Dez", "");
			DataGridView grid = Grid();
			grid.ClearSelection();
			grid.Rows[0].Selected = true;
			// The callback fills in the count dialog's TB_anzahl with 2 before the dialog is
			// answered with OK.
			using (new Dialogs(DialogResult.OK, delegate(Form count) {
				Priv.Get<TextBox>(count, "TB_anzahl").Text = "2";
			})) {
				Priv.Click(td, "toolStripMenuItem1_Click");
			}
			int year = DateTime.Now.Year;
			Assert.AreEqual(3, events.Rows.Count);
			Assert.AreEqual(new object[] { "31", "Dez", Ticks(year, 12, 31, 8, 15) }, new[] { events.Rows[1]["MonatsTag"], events.Rows[1]["Monat"], events.Rows[1]["timesort"] });
			// Each copy moves one day on from the previous row. The second copy crosses the year
			// end, so both its month and year change and timesort follows.
			Assert.AreEqual(new object[] { "01", "Jan", Ticks(year + 1, 1, 1, 8, 15) }, new[] { events.Rows[2]["MonatsTag"], events.Rows[2]["Monat"], events.Rows[2]["timesort"] });
		}

		[Test]
		public void DeletingThreeRowsAsksOnce()
		{
			Add("00", "08", "", "", "");
			Add("00", "09", "", "", "");
			Add("00", "10", "", "", "");
			Add("00", "11", "", "", "");
			DataGridView grid = Grid();
			grid.ClearSelection();
			for (int i = 0; i < 3; i++)
				grid.Rows[i].Selected = true;
			using (Dialogs answer = new Dialogs(DialogResult.Yes)) {
				// Delete is sent through the grid's key processing with three rows selected, and
				// only one confirmation is expected.
				Priv.Call(grid, "ProcessDataGridViewKey", new KeyEventArgs(Keys.Delete));
				Assert.AreEqual(new[] { "Bestätigung" }, answer.Seen.ToArray());
			}
			Application.DoEvents();
			// Moving the current cell makes the grid validate the remaining row, which was the
			// fourth one added.
			grid.CurrentCell = grid.Rows[0].Cells[2];
			Assert.AreEqual(new object[] { 1, "11", true }, new[] { events.Rows.Count, events.Rows[0]["Stunde"], events.Rows[0]["Aktiv"] });
			Assert.AreEqual("", grid.Rows[0].ErrorText, "the row left is not faulty");
		}

		/// <summary>
		/// Opens the dialog as the Timer menu does; the handler works in it before OK.
		/// </summary>
		void OpenAndOk(Action<DataGridView> handler)
		{
			// Dialogs runs the handler on the form the menu opens, then answers it with OK.
			using (new Dialogs(DialogResult.OK, delegate(Form dialog) {
				handler(Priv.Get<DataGridView>(dialog, "DG_events"));
			})) {
				Priv.Click(sd, "timerToolStripMenuItem_Click_1");
			}
		}

		[Test]
		public void OpeningAndLeavingCellsKeepsTimer()
		{
			Add("05", "07", "", "", "");
			// An empty handler checks that opening the dialog and pressing OK alone changes
			// nothing.
			OpenAndOk(delegate(DataGridView grid) { });
			Assert.AreEqual(true, events.Rows[0]["Aktiv"], "OK on the opened dialog keeps Aktiv");

			OpenAndOk(delegate(DataGridView grid) {
				grid.CurrentCell = grid.Rows[0].Cells[2];
				grid.CurrentCell = grid.Rows[0].Cells[1];
				grid.CurrentCell = grid.Rows[0].Cells[0];
			});
			Assert.AreEqual(new object[] { true, "LAUF" }, new[] { events.Rows[0]["Aktiv"], events.Rows[0]["SpeicherName"] },
				"entering and leaving the SpeicherName cell keeps the memory");
		}

		[Test]
		public void RenamedMemoryReachesItsTimers()
		{
			Add("00", "08", "", "", "");
			DataGridView grid = Start.Grid(sd);
			// Runs begin-edit, value change and end-edit on the name cell of row 1 (LAUF) in the
			// same order as a real edit. The timer that pointed at LAUF must then carry the new
			// name.
			Priv.Call(sd, "DG_speicher_CellBeginEdit", grid, new DataGridViewCellCancelEventArgs(0, 1));
			grid.Rows[1].Cells[0].Value = "NEUNAME";
			Priv.Call(sd, "DG_speicher_CellEndEdit", grid, new DataGridViewCellEventArgs(0, 1));
			Assert.AreEqual("NEUNAME", events.Rows[0]["SpeicherName"]);
		}
	}
}
