/*
 * Runs the program's serial features end to end against the python script stubs/mt4007.py, started
 * as its own process on /dev/ttyUSB0. SetUp starts a fresh script and then a fresh main dialog,
 * and TearDown disposes the dialog before killing the process. Tests press buttons through Priv
 * while Dialogs answers the prompts. They then compare the prompt texts seen, the dataset and the
 * state of the serial line. Some tests restart the script with options that make it stop
 * answering, and then expect one error box and a closed port.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace JalmeRia.Tests
{
	/// <summary>
	/// The program's serial code against the MT4007 stand-in (stubs/mt4007.py), which this
	/// fixture starts on /dev/ttyUSB0.
	/// </summary>
	[TestFixture, RequiresSTA]
	public class SerialTests
	{
		/// <summary>
		/// Both the script argument and the expected PortName, and also the file the start-up loop
		/// waits for.
		/// </summary>
		const string Port = "/dev/ttyUSB0";
		/// <summary>
		/// Null while no script runs, which lets StopStandIn return at once.
		/// </summary>
		Process standIn;
		SpeicherDialog sd;

		void StartStandIn(string options)
		{
			// Stops any running script first, so a test that restarts with options never has two
			// processes on the port.
			StopStandIn();
			// The repository root is taken as three directories above the folder of the test
			// assembly, and mt4007.py is found from there.
			string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SerialTests).Assembly.Location), "../../.."));
			standIn = Process.Start(new ProcessStartInfo("python3", Path.Combine(root, "stubs/mt4007.py") + " " + Port + " " + options) { UseShellExecute = false });
			// Polls up to 50 times at 100 ms, about 5 s, for the port file. If it never appears,
			// the loop ends without failing and the test goes on.
			for (int i = 0; i < 50 && !File.Exists(Port); i++)
				Thread.Sleep(100);
		}

		void StopStandIn()
		{
			if (standIn == null)
				return;
			// Uses the kill command with its default signal, then waits for both the kill and the
			// script to exit, so the port is free before the next start.
			Process.Start("kill", standIn.Id.ToString()).WaitForExit();
			standIn.WaitForExit();
			standIn = null;
		}

		[SetUp]
		public void Open()
		{
			// Started before Start.Main, so /dev/ttyUSB0 already exists when the dialog is built.
			StartStandIn("");
			sd = Start.Main();
		}

		[TearDown]
		public void Close()
		{
			// The dialog is disposed while the script still runs; the process is ended only
			// afterwards.
			sd.Dispose();
			StopStandIn();
		}

		void Send()
		{
			// Answers Yes. The assertion allows exactly one prompt, so any error box raised during
			// the send fails the test.
			using (Dialogs answer = new Dialogs(DialogResult.Yes)) {
				Priv.Click(sd, "BT_senden_Click");
				Assert.AreEqual(new[] { "Daten senden?" }, answer.Seen.ToArray());
			}
		}

		void Select(string name)
		{
			DataGridView grid = Start.Grid(sd);
			foreach (DataGridViewRow row in grid.Rows) {
				// Equals on the string against the cell object; null or non-string cells never
				// match, and if several rows match, the last becomes current.
				if (name.Equals(row.Cells[0].Value))
					grid.CurrentCell = row.Cells[0];
			}
		}

		[Test]
		public void FindsStandInAndOpensSelectedPort()
		{
			Assert.IsTrue((bool)Priv.Call(sd, "findMT4000Device"));
			Assert.AreEqual(Port, sd.getSerialLine().PortName);

			ComboBox ports = Priv.Get<ComboBox>(sd, "CB_COM_Select");
			// Adds COM3 and selects it. connect(true) fails, yet PortName follows the selection,
			// so connect takes its port from this combo box.
			ports.SelectedIndex = ports.Items.Add("COM3");
			Assert.IsFalse(sd.connect(true));
			Assert.AreEqual("COM3", sd.getSerialLine().PortName);
		}

		[Test]
		public void SendThenReceiveBringsBackMemoriesAndTimers()
		{
			Start.AddMemory(sd, "LAUF", "<BLINKEN>Hallo<GRAFIK3>");
			Start.AddMemory(sd, "ZWEI", "<ZENTRIERT>Text<PAUSE5>");
			DataTable events = sd.getDataset().Tables["Event"];
			// Eleven values in Event column order: Aktiv, SpeicherName, Minute, Stunde, WochenTag,
			// MonatsTag, Monat, then four left empty.
			events.Rows.Add(new object[] { true, "LAUF", "05", "07", "", "03", "Mrz", "", "", "", "" });
			events.Rows.Add(new object[] { false, "ZWEI", "30", "12", "Mo-Fr", "", "", "", "", "", "" });
			Send();
			ToolStripStatusLabel status = Priv.Get<ToolStripStatusLabel>(sd, "SL_status");
			Assert.IsTrue(status.Visible);
			Assert.AreEqual("Daten wurden gesendet.", status.Text);

			// Cleared before the new-document menu click. The received tables must then come from
			// the sign and not from the rows added above.
			Priv.Set(sd, "changedFlag", false);
			Priv.Click(sd, "neuToolStripMenuItem_Click");
			using (Dialogs answer = new Dialogs(DialogResult.Yes)) {
				Priv.Click(sd, "BT_empfangen_Click");
				Assert.AreEqual(new[] { "Daten empfangen?" }, answer.Seen.ToArray());
			}

			DataTable speicher = sd.getDataset().Tables["Speicher"];
			// STANDARD plus the two sent memories. Names come back in lower case and are looked up
			// that way.
			Assert.AreEqual(3, speicher.Rows.Count);
			Assert.AreEqual("", speicher.Rows.Find("STANDARD")["SpeicherText"]);
			Assert.AreEqual("<BLINKEN>Hallo<GRAFIK3>", speicher.Rows.Find("lauf")["SpeicherText"]);
			Assert.AreEqual("<ZENTRIERT>Text<PAUSE5>", speicher.Rows.Find("zwei")["SpeicherText"]);
			Assert.AreEqual(2, events.Rows.Count);
			// Empty strings sent in the timers come back as DBNull. Row order matches the order
			// sent.
			Assert.AreEqual(new object[] { true, "lauf", "05", "07", DBNull.Value, "03", "Mrz" }, Timer(events.Rows[0]));
			Assert.AreEqual(new object[] { false, "zwei", "30", "12", "Mo-Fr", DBNull.Value, DBNull.Value }, Timer(events.Rows[1]));
		}

		static object[] Timer(DataRow row)
		{
			return new object[] { row["Aktiv"], row["SpeicherName"], row["Minute"], row["Stunde"], row["WochenTag"], row["MonatsTag"], row["Monat"] };
		}

		[Test]
		public void ShowsOnlyHeldMemory()
		{
			Start.AddMemory(sd, "LAUF", "Hallo");
			Send();
			Start.AddMemory(sd, "NEU", "nicht gesendet");
			using (Dialogs answer = new Dialogs(DialogResult.OK)) {
				// LAUF was sent and NEU was only added locally. Showing LAUF raises no box, while
				// showing NEU raises a single Fehler 19.
				Select("LAUF");
				Priv.Click(sd, "BT_anzeigen_Click");
				Assert.AreEqual(0, answer.Seen.Count, "held memory accepted");
				Select("NEU");
				Priv.Click(sd, "BT_anzeigen_Click");
				Assert.AreEqual(new[] { "Fehler 19" }, answer.Seen.ToArray());
			}
		}

		[Test]
		public void SettingsReadStatusSetTimeAndReset()
		{
			EinstellungenDialog settings = Priv.Get<EinstellungenDialog>(sd, "myED");
			Priv.Get<DateTimePicker>(settings, "DT_datum").Value = new DateTime(2027, 1, 15);
			Priv.Get<MaskedTextBox>(settings, "MT_uhrzeit").Text = "07:05";
			// Time and date are set by two separate button handlers. refresh_state(true) then
			// reads type, version and clock back from the sign.
			Priv.Click(settings, "BT_zeitSetzen_Click");
			Priv.Click(settings, "BT_DatumSetzen_Click");
			settings.refresh_state(true);
			Assert.AreEqual("MT4007", Priv.Get<TextBox>(settings, "TB_status_Typ").Text);
			Assert.AreEqual("V1.0", Priv.Get<TextBox>(settings, "TB_status_Version").Text);
			// Only day, month, year, hours and minutes are checked, because the seconds keep
			// running.
			StringAssert.StartsWith("15.01.27 07:05:", Priv.Get<TextBox>(settings, "TB_status_DateTime").Text);

			Start.AddMemory(sd, "LAUF", "Hallo");
			Send();
			using (new Dialogs(DialogResult.Yes)) {
				// The reset is confirmed with Yes; the sign held LAUF before it.
				Priv.Click(settings, "BT_reset_Click");
			}
			// The port is opened directly and L is sent without the dialog's buttons, so the raw
			// reply line can be read.
			Assert.IsTrue(sd.connect(true));
			sd.sendComand("L");
			Assert.AreEqual("#", sd.getSerialLine().ReadLine(), "the sign holds no memory");
			// Closed here because this test opened the line itself.
			sd.getSerialLine().Close();
		}

		[Test]
		public void SettingDateOnSignThatStopsAnsweringEnds()
		{
			// Replaces the script from SetUp with one started with --stumm-nach-status 1. Setting
			// the date must then end in Fehler 39 and a closed port.
			StartStandIn("--stumm-nach-status 1");
			using (Dialogs answer = new Dialogs(DialogResult.OK)) {
				Priv.Click(Priv.Get<EinstellungenDialog>(sd, "myED"), "BT_DatumSetzen_Click");
				Assert.AreEqual(new[] { "Fehler 39" }, answer.Seen.ToArray());
			}
			Assert.IsFalse(sd.getSerialLine().IsOpen);
		}

		[Test]
		public void SendingToSignThatStopsAnsweringEnds([Values("C", "L")] string mute)
		{
			StartStandIn("--stumm-ab " + mute);
			using (Dialogs answer = new Dialogs(DialogResult.Yes)) {
				Priv.Click(sd, "BT_senden_Click");
				Assert.AreEqual(new[] { "Daten senden?", "Fehler 40" }, answer.Seen.ToArray());
			}
			Assert.IsFalse(sd.getSerialLine().IsOpen);
		}

		[Test]
		public void ReceivingFromSignThatStopsAnsweringEnds()
		{
			// Silent from G: receiving ends in Fehler 16 and leaves the port closed.
			StartStandIn("--stumm-ab G");
			using (Dialogs answer = new Dialogs(DialogResult.Yes)) {
				Priv.Click(sd, "BT_empfangen_Click");
				Assert.AreEqual(new[] { "Daten empfangen?", "Fehler 16" }, answer.Seen.ToArray());
			}
			Assert.IsFalse(sd.getSerialLine().IsOpen);
		}
	}
}
