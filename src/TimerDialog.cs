/*
 * Lets the user edit the timer events held in the "Event" table of a DataSet owned by a
 * SpeicherDialog, shown in a DataGridView. Cell indices 0 to 10 map to Aktiv, SpeicherName,
 * Minute, Stunde, WochenTag, MonatsTag, Monat, Jahr, Typ, Status and timesort. initTD binds the
 * grid and then runs checkEvents. checkEvents validates every row, pads and normalises values and
 * writes a ticks-based timesort key; it runs again when a row is validated, after edits to minute,
 * hour, day or month, and on closing, where a failure cancels the close. The context menu copies
 * selected rows shifted by whole days, and saving goes through the SpeicherDialog. The flags
 * settingDatasource and updatingSpeicherName make the handlers stand back during binding and
 * renaming.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Diagnostics;
using System.Threading;

namespace JalmeRia
{
	public class TimerDialog : Form
	{
		/// <summary>
		/// The copy routine stops adding rows once DG_events.Rows.Count reaches this value, and
		/// that count includes the grid's new-row placeholder.
		/// </summary>
		public const int MAX_EVENTS = 1000;
		/// <summary>
		/// Ticks are padded to 22 digits, so comparing timesort strings gives the same order as
		/// comparing the tick numbers. A DateTime's ticks have at most 19 digits, so every value
		/// fits.
		/// </summary>
		public const String TIMESORT_FORMATSTRING = "0000000000000000000000";
		
		#region Felder für Variablen
		
		/// <summary>
		/// The owning dialog supplies the dataset and handles saving, marking changes and showing
		/// messages, so it must be set before any handler runs.
		/// </summary>
		private SpeicherDialog mySD;
		
		/// <summary>
		/// Asks how many times the copy routine should repeat; its count is read only after an OK
		/// answer.
		/// </summary>
		private AnzahlDialog myAD;
		
		/// <summary>
		/// Stays true while initTD binds the grid. During that time DataError ignores errors, and
		/// RowValidating and CellEndEdit skip their checks.
		/// </summary>
		private bool settingDatasource;
		
		/// <summary>
		/// Stays true while updateSpeicherNameCB rewrites cells, so DataError does not count errors
		/// raised by those writes.
		/// </summary>
		private bool updatingSpeicherName;

		/// <summary>
		/// UserDeletingRow runs once for each selected row. The first call asks once and sets
		/// to_delete to the number of rows still to come. cancel_del keeps a No answer so that
		/// every later call in the batch is also cancelled.
		/// </summary>
		private int to_delete = 0;
		private bool cancel_del = false;
		#endregion
		
		/// <summary>
		/// Counts data errors raised outside binding and renaming. The count is only written to the
		/// console.
		/// </summary>
		private int DataGridViewDataErrorEventArgsErrorCount;
		#region Constructor
		public TimerDialog(SpeicherDialog sd)
		{
			InitializeComponent();
			mySD = sd;
			myAD = new AnzahlDialog(1);
		}
		#endregion
		
		#region initTD
		/// <summary>
		/// Turns AutoGenerateColumns off so the designer columns, whose indices the code depends
		/// on, are kept. The combo column is bound to the "Speicher" table, so SpeicherName offers
		/// only names that exist there.
		/// </summary>
		public void initTD(DataSet myDataSet)
		{
			DG_events.AutoGenerateColumns = false;
			settingDatasource = true;
			DG_events.DataSource = myDataSet;
			DG_events.DataMember = "Event";
			speicherNameDataGridViewTextBoxColumn.DisplayMember="SpeicherName";
			speicherNameDataGridViewTextBoxColumn.ValueMember= "SpeicherName";
			speicherNameDataGridViewTextBoxColumn.DataSource=myDataSet.Tables["Speicher"];
				
			for (int i = 0; i < DG_events.Rows.Count; i++) {
				// Each row's Tag holds its index at the moment of binding.
				DG_events.Rows[i].Tag = i;
			}
			
			// The flag is cleared before checkEvents so that later edits are validated.
			// checkEvents itself does not read the flag.
			settingDatasource = false;
			
			checkEvents();
		}
		#endregion
		
		#region updateSpeicherNameCB
		/// <summary>
		/// Replaces every SpeicherName cell equal to currentValue with newValue and returns how
		/// many cells changed. For example, with three rows on "A", renaming "A" to "B" returns 3.
		/// The placeholder row is skipped.
		/// </summary>
		public int updateSpeicherNameCB(object currentValue, object newValue)
		{
			int count  = 0;
			updatingSpeicherName = true;
			
			foreach (DataGridViewRow row in DG_events.Rows) {
				if(!row.IsNewRow && row.Cells[1].Value.Equals(currentValue))  {
					row.Cells[1].Value=newValue;
					count++;
				}
			}
			updatingSpeicherName = false;


			return count;
		}
		#endregion
		
		#region BT_speichern_Click
		void BT_speichern_Click(object sender, EventArgs e)
		{
			// EndEdit returns false when the pending cell value cannot be committed, and then
			// nothing is saved.
			if(DG_events.EndEdit()) {
				this.Validate();
				mySD.speichern();
			}
		}
		#endregion
		
		#region BT_löschen_Click
		/// <summary>
		/// Removes the table row that has the same index as the current grid row, so it relies on
		/// grid order matching table order.
		/// </summary>
		void BT_löschen_Click(object sender, EventArgs e)
		{
			if(!DG_events.CurrentRow.IsNewRow)
			{
				
				DialogResult result = MessageBox.Show("Zeile löschen?", "Bestätigung", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				// The row count check keeps RemoveAt inside the table's range.
				if(result == DialogResult.Yes && mySD.getDataset().Tables["Event"].Rows.Count>DG_events.CurrentRow.Index) 
				{
					mySD.getDataset().Tables["Event"].Rows.RemoveAt(DG_events.CurrentRow.Index);
				}
			}
		}
		#endregion

		#region DG_events_UserDeletingRow
		void DG_events_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
		{
			if(!e.Row.IsNewRow) {
				// Example with three selected rows and the answer No. The first call sets
				// to_delete to 2 and cancel_del to true and cancels. The second call counts down
				// to 1 and cancels. The third reaches 0, cancels and resets the state. With Yes,
				// all three deletions go ahead and the state still ends at 0.
				if(DG_events.SelectedRows.Count == 1 && to_delete == 0 && !cancel_del)
				{
					DialogResult result = MessageBox.Show("Zeile löschen?", "Bestätigung", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					e.Cancel = (result == DialogResult.No);
				} else if(DG_events.SelectedRows.Count > 1 && to_delete == 0 && !cancel_del) {
					to_delete = DG_events.SelectedRows.Count - 1; // current erst mal doch anzeigen
					DialogResult result = MessageBox.Show("Zeilen löschen?", "Bestätigung", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
					cancel_del = result == DialogResult.No;
				} else {
					// This branch handles later rows of a batch. When the countdown reaches 0,
					// the batch state resets for the next delete.
					to_delete--;
					if(to_delete <= 0) {
						to_delete = 0;
						if(cancel_del) {
							e.Cancel = true;
						}
						cancel_del = false;
					}
				}
				// Once the batch was refused, this cancels every row until the countdown resets.
				if(cancel_del ) 
				{
					e.Cancel = true;
					return;
				}
			}
		}
		#endregion

		#region DG_events_DataError
		void DG_events_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			// During binding the message is only read into a local and the error is dropped.
			// Because a handler is attached, the grid shows no error dialog of its own.
			if(settingDatasource) 
			{
				String fehler = e.Exception.Message;
			} else if(!updatingSpeicherName){
				DataGridViewDataErrorEventArgsErrorCount++;
				Console.WriteLine("DataGridViewDataErrorEventArgsErrorCount: " + DataGridViewDataErrorEventArgsErrorCount);
			}
		}
		#endregion
		
		#region DG_events_RowValidating
		void DG_events_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Revalidates all rows but never sets e.Cancel, so a faulty row may be left; its
			// faults appear only as row ErrorText.
			if(!settingDatasource) {
				checkEvents();
			}
		}
		#endregion

		#region checkEvents
		private bool checkEvents()
		{
			DG_events.EndEdit();
			// fehler is set by the first faulty row and never reset inside the loop. It is the
			// method's overall result; each row is then judged by its own ErrorText.
			bool fehler = false;
			// The loop stops one row early, which skips the grid's new-row placeholder.
			for (int i = 0; i < DG_events.RowCount-1; i++) {
				DG_events.Rows[i].ErrorText="";
				String[] fehlermeldung = new String[10];
				
				// Bit mask of the filled fields: year 128, month 64, day 32, hour 8, minute 4 and
				// SpeicherName 2. Bit 16 is not used. It is worked out before any padding below.
				int zeitdefekt = 0;
				if(!DG_events.Rows[i].Cells[7].FormattedValue.ToString().Equals("")) //Jahr
					zeitdefekt += 128;
				if(!DG_events.Rows[i].Cells[6].FormattedValue.ToString().Equals("")) //Monat
					zeitdefekt += 64;
				if(!DG_events.Rows[i].Cells[5].FormattedValue.ToString().Equals("")) //Monatstag
					zeitdefekt += 32;
				if(!DG_events.Rows[i].Cells[3].FormattedValue.ToString().Equals("")) // Stunde
					zeitdefekt += 8;
				if(!DG_events.Rows[i].Cells[2].FormattedValue.ToString().Equals("")) // Minute
					zeitdefekt += 4;
				if(!DG_events.Rows[i].Cells[1].FormattedValue.ToString().Equals("")) // Speicher
					zeitdefekt += 2;
				
				/*
				 itemArray:
				 [0]: Aktiv
				 [1]: SpeicherName
				 [2]: Minute
				 [3]: Stunde
				 [4]: WochenTag
				 [5]: MonatsTag
				 [6]: Monat
				 [7]: Jahr
				 [8]: Typ
				 [9]: Status
				 [10]: timesort = minutecount_string
				*/
				string wert = DG_events.Rows[i].Cells[5].FormattedValue.ToString();
				if(!wert.Equals("")) {
					int mt = 0;
					// A day must parse to 1–31. A single character is then padded to two, so "7"
					// becomes "07" and matches the combo items.
					if(!Int32.TryParse(wert, out mt) || mt<1 || mt>31) {
						fehlermeldung[5] = "Der Wert für Monatstag muss eine Ganzzahl von 1 bis 31 sein\n\r";
						fehler = true;
					} 
					if(mt<10 && wert.Length==1) {
						DG_events.Rows[i].Cells[5].Value = "0"+wert;
					}
				}
				
				wert = DG_events.Rows[i].Cells[3].FormattedValue.ToString();
				if(!wert.Equals("")) {
					int std = 0;
					if(!Int32.TryParse(wert, out std) || std<0 || std>23) {
						fehlermeldung[3] = "Der Wert für Stunden muss eine Ganzzahl von 0 bis 23 sein\n\r";
						fehler = true;
					}
					if(std<10 && wert.Length==1) {
						DG_events.Rows[i].Cells[3].Value = "0"+wert;
					}
				} else if(zeitdefekt > 8) {
					DG_events.Rows[i].Cells[3].Value="00";
				}
				
				wert = DG_events.Rows[i].Cells[2].FormattedValue.ToString();
				if(!wert.Equals("")) {
					int min = 0;
					if(!Int32.TryParse(wert, out min) || min<0 || min>59) {
						fehlermeldung[2] = String.Format("Der Wert für Minuten muss eine Ganzzahl von 0 bis 59 sein. Fehlerhafter Wert: {0}\n\r",min);
						fehler = true;
					}
					if(min<10 && wert.Length==1) {
						DG_events.Rows[i].Cells[2].Value = "0"+wert;
					}
				} else if(zeitdefekt > 4) {
					// An empty minute becomes "00" once anything above bit 4 is filled. For
					// example, SpeicherName with hour "7" gives 10, which yields minute "00" and
					// hour "07".
					DG_events.Rows[i].Cells[2].Value="00";
				}
				
				wert = DG_events.Rows[i].Cells[1].FormattedValue.ToString();
				if(wert.Equals(""))
				{
					fehlermeldung[1] = "Sie müssen einen SpeicherNamen auswählen\n\r";
					fehler = true;
				}

				wert = DG_events.Rows[i].Cells[7].FormattedValue.ToString();
					int jahrx = 0;
					// An empty year is allowed. A filled year must be two digits, 0 to 99.
					if(!wert.Equals("") && (!Int32.TryParse(wert, out jahrx) || jahrx<0 || jahrx>99)) {
						fehlermeldung[7] = "Der Wert für Jahr muss eine Ganzzahl zwischen 0 und 99 sein";
						fehler = true;
					}
				
				// The messages are joined in a fixed order: SpeicherName, minute, hour, day, year.
				// Unset slots are null and add nothing to the text.
				DG_events.Rows[i].ErrorText = fehler?
				fehlermeldung[1] + 
				fehlermeldung[2] + 
				fehlermeldung[3] + 
				fehlermeldung[5] + 
				fehlermeldung[7] : "";
				
				// Only rows without an error text are normalised and get a timesort value.
				if(DG_events.Rows[i].ErrorText.Equals("")) {
					int min; int std;
					int.TryParse(DG_events.Rows[i].Cells[2].FormattedValue.ToString(), out min);
					int.TryParse(DG_events.Rows[i].Cells[3].FormattedValue.ToString(), out std);
					int jahr;
					// A two-digit year is taken as 20xx, so 25 becomes 2025. An empty or
					// unparsable year means the current year.
					if (Int32.TryParse(DG_events.Rows[i].Cells[7].FormattedValue.ToString(), out jahr)) {
						if (jahr < 100) 
						{
							jahr+=2000;
						}
					} else 
					{
						jahr = DateTime.Now.Year;
					}
					
					// Prüfung, ob Monat < 1 || Monat > 12 --> falls ja:
					
					/*
					 itemArray:
					 [0]: Aktiv
					 [1]: SpeicherName
					 [2]: Minute
					 [3]: Stunde
					 [4]: WochenTag
					 [5]: MonatsTag
					 [6]: Monat
					 [7]: Jahr
					 [8]: Typ
					 [9]: Status
					 [10]: timesort = minutecount_string
					 */
					
					int monatsTag = monatsTagDataGridViewTextBoxColumn.Items.IndexOf(DG_events.Rows[i].Cells[5].Value);
					// An empty day stays empty: today's day below only feeds timesort.
					object leererTag = monatsTag < 1 ? DG_events.Rows[i].Cells[5].Value : null;
					// The day index equals the day number because item 0 is empty: "01" is index
					// 1. An empty day or one not in the list falls back to today, for timesort
					// only.
					if(monatsTag < 1) 
						monatsTag = DateTime.Now.Day;

					// The month index is 1 for "Jan" through 12 for "Dez". An empty month gives 0
					// and does not enter the block below, and a value not in the list gives -1.
					int monat = monatDataGridViewTextBoxColumn.Items.IndexOf(DG_events.Rows[i].Cells[6].Value);
					
					// Plain numbers are turned into their abbreviations, so "3" becomes "Mrz" and
					// its index 3 is looked up again below. Any other value clears the cell and
					// uses the current month for timesort.
					if(monat < 0 || monat > 12) {
						if(DG_events.Rows[i].Cells[6].Value.Equals("12")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[12];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("11")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[11];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("10")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[10];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("9")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[9];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("8")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[8];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("7")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[7];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("6")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[6];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("5")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[5];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("4")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[4];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("3")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[3];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("2")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[2];
						} else if(DG_events.Rows[i].Cells[6].Value.Equals("1")) {
							DG_events.Rows[i].Cells[6].Value = monatDataGridViewTextBoxColumn.Items[1];
						} else {
							monat = DateTime.Now.Month;
							DG_events.Rows[i].Cells[6].Value = "";
						}
						if(monat < 0)
							monat = monatDataGridViewTextBoxColumn.Items.IndexOf(DG_events.Rows[i].Cells[6].Value);
					}
					
					// The day is clamped to the month's length and the clamped number is written
					// back to the cell. For example, 31 with "Apr" becomes 30. Month 0 matches no
					// case here.
					switch(monat) // Anzahl der Monatstage pruefen, ggf Korrektur
					{
						case 4: //30 Tage
						case 6:
						case 9:
						case 11:
							if(monatsTag < 1) {
								monatsTag = 1;	
								DG_events.Rows[i].Cells[5].Value = monatsTag;
							}
							if(monatsTag > 30) {
								monatsTag = 30;	
								DG_events.Rows[i].Cells[5].Value = monatsTag;
							}
							break;
						case 1: //31 Tage
						case 3:
						case 5:
						case 7:
						case 8:
						case 10:
						case 12: 
							if(monatsTag < 1) {
								monatsTag = 1;
								DG_events.Rows[i].Cells[5].Value = monatsTag;
							}
							if(monatsTag > 31) {
								monatsTag = 31;
								DG_events.Rows[i].Cells[5].Value = monatsTag;
							}
							break;
						case 2: //28, ggf 29 Tage
							if(monatsTag<1) {
								monatsTag = 1;
								DG_events.Rows[i].Cells[5].Value = monatsTag;
							}
							// This is the Gregorian leap-year rule: 2000 and 2024 allow February
							// 29, but 2100 does not.
							if((jahr % 400) == 0 || ( (jahr % 100) != 0 && (jahr % 4) == 0) ) {
								if(monatsTag > 29) {
									monatsTag = 29;
									DG_events.Rows[i].Cells[5].Value = monatsTag;
								}
							} else {
								if(monatsTag > 28) {
									monatsTag = 28;
									DG_events.Rows[i].Cells[5].Value = monatsTag;
								}
							}
							break;
					}
					// Restores the empty or unlisted day value so that the clamping above does not
					// fill it in.
					if(leererTag != null)
						DG_events.Rows[i].Cells[5].Value = leererTag;

					try {
						// Seconds are always 0. When the parts form no valid date, for example
						// with month 0, the exception is swallowed and timesort keeps its previous
						// value.
						DateTime zeitpunkt = new DateTime(jahr,monat,monatsTag,std,min,0);
						DG_events.Rows[i].Cells[10].Value=zeitpunkt.Ticks.ToString(TIMESORT_FORMATSTRING);
					} catch(ArgumentOutOfRangeException) {
					}
				}
				
			}

			// Returns true only if no row in the pass had a fault.
			return !fehler;
		}
		#endregion
		
		#region TimerDialog_FormClosing
		void TimerDialog_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing is blocked while any row fails validation; the user sees the message and
			// stays in the dialog.
			if(!checkEvents()) {
				mySD.nachricht("Bitte korrigieren Sie die fehlerhaften Werte.\n\r","Fehler");
				e.Cancel=true;
			}
		}
		#endregion
		void BT_ok_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modal form, which goes through TimerDialog_FormClosing
			// and can be cancelled there.
			this.DialogResult = DialogResult.OK;
		}
		
		#region Methodenstubs
		void DG_events_CancelRowEdit(object sender, QuestionEventArgs e)
		{}
		void DG_events_CellContextMenuStripChanged(object sender, DataGridViewCellEventArgs e)
		{}
		void DG_events_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{}
		void DG_events_Click(object sender, EventArgs e)
		{}
		void DG_events_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
		{}
		void DG_events_ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
		{}
		void DG_events_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
		{}
		void DG_events_CurrentCellChanged(object sender, EventArgs e)
		{}
		void DG_events_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
		}
		void DG_events_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Edits made while binding and edits in the placeholder row are ignored. Other edits
			// mark the data as changed in the owner.
			if(!settingDatasource)
			{
				if(DG_events.Rows[e.RowIndex].IsNewRow) {
					return;
				}
				mySD.setChange();

				// Only minute, hour, day and month edits revalidate at once. SpeicherName and year
				// edits are checked when RowValidating fires.
				switch (e.ColumnIndex) {
					case 1:
						DG_events.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString();
						break;
					case 2:
					case 3:
					case 5:
					case 6:
						checkEvents();
						break;
					case 7: 
						break;
				}
			}
			
			
		}
		
		void DG_events_CellErrorTextNeeded(object sender, DataGridViewCellErrorTextNeededEventArgs e)
		{}
		void DG_events_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{}
		void DG_events_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{}
		void DG_events_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
		}
		
		void DG_events_NewRowNeeded(object sender, DataGridViewRowEventArgs e)
		{}
		
		void DG_events_CellClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// Copies the selected rows, shifted by whole days, as new rows of the "Event" table.
		/// </summary>
		void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			int repeatCounter = 1;
			if(DG_events.SelectedRows.Count>0) {
				// A dialog result other than OK or Cancel keeps one pass.
				DialogResult result1 = myAD.ShowDialog();
				if(DialogResult.OK == result1) {
					repeatCounter = myAD.count;
				}
				if(DialogResult.Cancel == result1) {
					return;
				}
				
				try {
					// Only the rows present at the start are scanned, so the copies added below
					// are not copied again.
					int summanzahlaltezeilen = DG_events.Rows.Count;
					int anzahlselektiertezeilen = DG_events.SelectedRows.Count;
					// The shift starts at the number of selected rows and grows by that number
					// after each pass. For example, with 2 selected rows and a count of 3, the
					// copies are 2, 4 and 6 days later.
					int monatsTagSchiebung = anzahlselektiertezeilen;
	
					// The do-while runs at least once, so a count of 0 or less still makes one
					// pass.
					do {
						for (int j = 0; j < summanzahlaltezeilen; j++) {
							if (DG_events.Rows.Count < MAX_EVENTS) {
								if (DG_events.Rows[j].Selected && !DG_events.Rows[j].IsNewRow) {
									object[] itemarray = new object[DG_events.Rows[j].Cells.Count];
									for (int i = 0; i < DG_events.Rows[j].Cells.Count; i++) {
										itemarray[i] = DG_events.Rows[j].Cells[i].Value;
									}
									int monatsTag = this.monatsTagDataGridViewTextBoxColumn.Items.IndexOf(itemarray[5]);
									int monat = this.monatDataGridViewTextBoxColumn.Items.IndexOf(itemarray[6]);
									// Only rows with both a day and a month set are copied.
									if (monatsTag > 0 && monat > 0) {
										int jahr = getIntFromObj(itemarray[7].ToString());
										// getIntFromObj gives 0 for an empty or unparsable year,
										// which here means the current year; 25 means 2025.
										if (jahr == 0) {
											jahr = DateTime.Now.Year;
										} else if (jahr < 100) {
											jahr += 2000;
										}
										int minuten = getIntFromObj(itemarray[2].ToString());
										int stunden = getIntFromObj(itemarray[3].ToString());
										DateTime zeit = new DateTime(jahr, monat, monatsTag, stunden, minuten, 0);
										// AddDays carries over month and year, so 30 "Dez" plus 2
										// days becomes 01 "Jan" of the next year. The new day and
										// month are stored as combo item strings.
										zeit=zeit.AddDays(monatsTagSchiebung);
										
										itemarray[5] = monatsTagDataGridViewTextBoxColumn.Items[zeit.Day].ToString();
										itemarray[6] = monatDataGridViewTextBoxColumn.Items[zeit.Month].ToString();
										
										// The timesort value is worked out afresh for the shifted
										// date, in the same format as checkEvents uses.
										itemarray[10]=zeit.Ticks.ToString(TIMESORT_FORMATSTRING);
										
											// The copy is added to the bound table, so the grid
											// shows it and Rows.Count grows for the MAX_EVENTS
											// check.
											mySD.getDataset().Tables["Event"].Rows.Add(itemarray);
										
									}
								}
							}
						}
						monatsTagSchiebung+=anzahlselektiertezeilen;
					} while (--repeatCounter > 0);
	
				} catch (Exception exec) {
					// Any exception ends all remaining copies and is shown. Rows already added stay.
					mySD.nachricht("Kopieren der Timer abgebrochen.\n\r" + exec.Message, "Fehler");
				} finally {
					// Redraws the current row whether or not the copy succeeded.
					DG_events.InvalidateRow(DG_events.Rows.IndexOf(DG_events.CurrentRow));
				}
			}
		}
		
		#region getIntFromObj
		/// <summary>
		/// Turns a value's text into an int, with 0 for any text that does not parse. For example,
		/// "25" gives 25, while "", "abc" and an out-of-range number each give 0.
		/// </summary>
		private int getIntFromObj(object data)
		{
			int castedInt = 0;
			try {
				castedInt = Convert.ToInt32(data.ToString());
			} catch (OverflowException oexec) {
				oexec.ToString();
				castedInt = 0;
			} catch (ArgumentException aexec) {
				aexec.ToString();
				castedInt = 0;
			} catch (FormatException fexec) {
				fexec.ToString();
				castedInt = 0;
			}
			return castedInt;
		}
		#endregion
		
		void DG_events_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// Writes each batch of added rows, with its index and count, to the trace listeners.
			System.Diagnostics.Trace.TraceInformation(e.ToString()+ ", RowCount=" + e.RowCount.ToString() + ", RowIndex=" + e.RowIndex.ToString() + ".");
		}
		#endregion

		void toolStripMenuItem1_DropDownClosed(object sender, EventArgs e)
		{
		}
		void toolStripMenuItem1_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		}
		void toolStripMenuItem1_DropDownOpened(object sender, EventArgs e)
		{
		}
		void toolStripMenuItem1_DropDownOpening(object sender, EventArgs e)
		{
		}

		#region boilerplate
		void toolStripMenuItem1_CheckedChanged(object sender, EventArgs e)
		{
		}
		void toolStripMenuItem1_CheckStateChanged(object sender, EventArgs e)
		{
		}
		void DG_events_UserAddedRow(object sender, DataGridViewRowEventArgs e)
		{
		}
		void DG_events_CancelRowEdit_1(object sender, QuestionEventArgs e)
		{
		}
		#endregion
		
		#region Dispose
		protected override void Dispose(bool disposing){
			if (disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region Windows Forms Designer generated code
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.ContextMenuStrip CM_Events;
		private System.Windows.Forms.Button BT_speichern;
		private System.Windows.Forms.Button BT_löschen;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private JalmeRia.DatenGridView DG_events;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.ComponentModel.IContainer components;
		private JalmeRiaDaten jalmeRiaDaten;
		private System.Windows.Forms.BindingSource eventBindingSource2;

		#region InitializeComponent
		/// <summary>
		/// The order of columns in the AddRange below fixes the cell indices 0 to 10 used by
		/// checkEvents and the copy routine. Changing that order breaks both.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimerDialog));
			this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.DG_events = new JalmeRia.DatenGridView();
			this.aktivDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.speicherNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.speicherBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.jalmeRiaDaten = new JalmeRiaDaten();
			this.minuteDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.stundeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.wochenTagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.monatsTagDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.monatDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.jahrDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.typDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.statusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.timesort = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CM_Events = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.eventBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
			this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
			this.BT_speichern = new System.Windows.Forms.Button();
			this.BT_löschen = new System.Windows.Forms.Button();
			this.BT_ok = new System.Windows.Forms.Button();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DG_events)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.speicherBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.jalmeRiaDaten)).BeginInit();
			this.CM_Events.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.eventBindingSource2)).BeginInit();
			this.flowLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// dataGridViewComboBoxColumn1
			// 
			this.dataGridViewComboBoxColumn1.DataPropertyName = "SpeicherName";
			this.dataGridViewComboBoxColumn1.HeaderText = "SpeicherName";
			this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
			this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewComboBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.dataGridViewComboBoxColumn1.Width = 102;
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer2.Location = new System.Drawing.Point(0,0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.DG_events);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.flowLayoutPanel2);
			this.splitContainer2.Size = new System.Drawing.Size(570, 278);
			this.splitContainer2.SplitterDistance = 244;
			this.splitContainer2.TabIndex = 0;
			// 
			// DG_events
			// 
			this.DG_events.AllowUserToResizeColumns = false;
			this.DG_events.AllowUserToResizeRows = false;
			this.DG_events.AutoGenerateColumns = false;
			this.DG_events.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.DG_events.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.DG_events.Columns.AddRange(new DataGridViewColumn[] {
			this.aktivDataGridViewCheckBoxColumn,
			this.speicherNameDataGridViewTextBoxColumn,
			this.minuteDataGridViewTextBoxColumn,
			this.stundeDataGridViewTextBoxColumn,
			this.wochenTagDataGridViewTextBoxColumn,
			this.monatsTagDataGridViewTextBoxColumn,
			this.monatDataGridViewTextBoxColumn,
			this.jahrDataGridViewTextBoxColumn,
			this.typDataGridViewTextBoxColumn,
			this.statusDataGridViewTextBoxColumn,
			this.timesort});
			// Set after the columns exist: under Mono, AllCells on an empty column list throws in
			// CalculateColumnCellWidth.
			this.DG_events.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.DG_events.ContextMenuStrip = this.CM_Events;
			this.DG_events.DataSource = this.eventBindingSource2;
			this.DG_events.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DG_events.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			this.helpProvider1.SetHelpString(this.DG_events, "Hier können Sie bis zu 1000 Timer anlegen, die zu bestimmten Zeitpunkten aktiv w" +
				"erden.");
			this.DG_events.ImeMode = System.Windows.Forms.ImeMode.On;
			this.DG_events.Location = new System.Drawing.Point(0,0);
			this.DG_events.Name = "DG_events";
			this.DG_events.RowHeadersWidth = 45;
			this.helpProvider1.SetShowHelp(this.DG_events, true);
			this.DG_events.Size = new System.Drawing.Size(570, 244);
			this.DG_events.TabIndex = 0;
			this.DG_events.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DG_events_UserDeletingRow);
			this.DG_events.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DG_events_CellBeginEdit);
			this.DG_events.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.DG_events_UserAddedRow);
			this.DG_events.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DG_events_RowValidating);
			this.DG_events.CancelRowEdit += new System.Windows.Forms.QuestionEventHandler(this.DG_events_CancelRowEdit_1);
			this.DG_events.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DG_events_CellValueNeeded);
			this.DG_events.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DG_events_RowsAdded);
			this.DG_events.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_events_CellEndEdit);
			this.DG_events.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_events_CellClick); 
			this.DG_events.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.DG_events_DefaultValuesNeeded);
			this.DG_events.CellErrorTextNeeded += new System.Windows.Forms.DataGridViewCellErrorTextNeededEventHandler(this.DG_events_CellErrorTextNeeded);
			this.DG_events.CellValuePushed += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.DG_events_CellValuePushed);
			this.DG_events.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DG_events_DataError);
			this.DG_events.NewRowNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.DG_events_NewRowNeeded);
			// 
			// aktivDataGridViewCheckBoxColumn
			// 
			this.aktivDataGridViewCheckBoxColumn.DataPropertyName = "Aktiv";
			this.aktivDataGridViewCheckBoxColumn.HeaderText = "Aktiv";
			this.aktivDataGridViewCheckBoxColumn.Name = "aktivDataGridViewCheckBoxColumn";
			this.aktivDataGridViewCheckBoxColumn.Width = 37;
			// 
			// speicherNameDataGridViewTextBoxColumn
			// 
			this.speicherNameDataGridViewTextBoxColumn.DataPropertyName = "SpeicherName";
			this.speicherNameDataGridViewTextBoxColumn.DataSource = this.speicherBindingSource;
			this.speicherNameDataGridViewTextBoxColumn.DisplayMember = "SpeicherName";
			this.speicherNameDataGridViewTextBoxColumn.HeaderText = "SpeicherName";
			this.speicherNameDataGridViewTextBoxColumn.Name = "speicherNameDataGridViewTextBoxColumn";
			this.speicherNameDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.speicherNameDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.speicherNameDataGridViewTextBoxColumn.Width = 102;
			// 
			// speicherBindingSource
			// 
			this.speicherBindingSource.DataMember = "Speicher";
			this.speicherBindingSource.DataSource = this.jalmeRiaDaten;
			// 
			// jalmeRiaDaten
			// 
			this.jalmeRiaDaten.DataSetName = "JalmeRiaDaten";
			this.jalmeRiaDaten.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// minuteDataGridViewTextBoxColumn
			// 
			this.minuteDataGridViewTextBoxColumn.DataPropertyName = "Minute";
			this.minuteDataGridViewTextBoxColumn.HeaderText = "Minute";
			this.minuteDataGridViewTextBoxColumn.Name = "minuteDataGridViewTextBoxColumn";
			this.minuteDataGridViewTextBoxColumn.Width = 64;
			// 
			// stundeDataGridViewTextBoxColumn
			// 
			this.stundeDataGridViewTextBoxColumn.DataPropertyName = "Stunde";
			this.stundeDataGridViewTextBoxColumn.HeaderText = "Stunde";
			this.stundeDataGridViewTextBoxColumn.Name = "stundeDataGridViewTextBoxColumn";
			this.stundeDataGridViewTextBoxColumn.Width = 66;
			// 
			// wochenTagDataGridViewTextBoxColumn
			// 
			this.wochenTagDataGridViewTextBoxColumn.DataPropertyName = "WochenTag";
			this.wochenTagDataGridViewTextBoxColumn.HeaderText = "WochenTag";
			this.wochenTagDataGridViewTextBoxColumn.Items.AddRange(new object[] {
			"",
			"Montag",
			"Dienstag",
			"Mittwoch",
			"Donnerstag",
			"Freitag",
			"Samstag",
			"Sonntag",
			"Mo-Fr",
			"Sa-So"});
			this.wochenTagDataGridViewTextBoxColumn.Name = "wochenTagDataGridViewTextBoxColumn";
			this.wochenTagDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.wochenTagDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.wochenTagDataGridViewTextBoxColumn.Width = 92;
			// 
			// monatsTagDataGridViewTextBoxColumn
			// 
			this.monatsTagDataGridViewTextBoxColumn.DataPropertyName = "MonatsTag";
			this.monatsTagDataGridViewTextBoxColumn.HeaderText = "MonatsTag";
			this.monatsTagDataGridViewTextBoxColumn.Items.AddRange(new object[] {
			"",
			"01",
			"02",
			"03",
			"04",
			"05",
			"06",
			"07",
			"08",
			"09",
			"10",
			"11",
			"12",
			"13",
			"14",
			"15",
			"16",
			"17",
			"18",
			"19",
			"20",
			"21",
			"22",
			"23",
			"24",
			"25",
			"26",
			"27",
			"28",
			"29",
			"30",
			"31"});
			this.monatsTagDataGridViewTextBoxColumn.Name = "monatsTagDataGridViewTextBoxColumn";
			this.monatsTagDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.monatsTagDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.monatsTagDataGridViewTextBoxColumn.Width = 86;
			// 
			// monatDataGridViewTextBoxColumn
			// 
			this.monatDataGridViewTextBoxColumn.DataPropertyName = "Monat";
			this.monatDataGridViewTextBoxColumn.HeaderText = "Monat";
			this.monatDataGridViewTextBoxColumn.Items.AddRange(new object[] {
			"",
			"Jan",
			"Feb",
			"Mrz",
			"Apr",
			"Mai",
			"Jun",
			"Jul",
			"Aug",
			"Sep",
			"Okt",
			"Nov",
			"Dez",});
			this.monatDataGridViewTextBoxColumn.Name = "monatDataGridViewTextBoxColumn";
			this.monatDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.monatDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.monatDataGridViewTextBoxColumn.Width = 62;
			// 
			// jahrDataGridViewTextBoxColumn
			// 
			this.jahrDataGridViewTextBoxColumn.DataPropertyName = "Jahr";
			this.jahrDataGridViewTextBoxColumn.HeaderText = "Jahr";
			this.jahrDataGridViewTextBoxColumn.Name = "jahrDataGridViewTextBoxColumn";
			this.jahrDataGridViewTextBoxColumn.Visible = false;
			this.jahrDataGridViewTextBoxColumn.Width = 52;
			// 
			// typDataGridViewTextBoxColumn
			// 
			this.typDataGridViewTextBoxColumn.DataPropertyName = "Typ";
			this.typDataGridViewTextBoxColumn.HeaderText = "Typ";
			this.typDataGridViewTextBoxColumn.Name = "typDataGridViewTextBoxColumn";
			this.typDataGridViewTextBoxColumn.Visible = false;
			this.typDataGridViewTextBoxColumn.Width = 50;
			// 
			// statusDataGridViewTextBoxColumn
			// 
			this.statusDataGridViewTextBoxColumn.DataPropertyName = "Status";
			this.statusDataGridViewTextBoxColumn.HeaderText = "Status";
			this.statusDataGridViewTextBoxColumn.Name = "statusDataGridViewTextBoxColumn";
			this.statusDataGridViewTextBoxColumn.Visible = false;
			this.statusDataGridViewTextBoxColumn.Width = 62;
			// 
			// timesort
			// 
			this.timesort.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.timesort.DataPropertyName = "timesort";
			this.timesort.HeaderText = "timesort";
			this.timesort.MinimumWidth = 200;
			this.timesort.Name = "timesort";
			this.timesort.ReadOnly = true;
			this.timesort.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.timesort.Visible = false;
			this.timesort.Width = 200;
			// 
			// CM_Events
			// 
			this.CM_Events.Items.AddRange(new ToolStripItem[] {
			this.toolStripMenuItem1});
			this.CM_Events.Name = "CM_Events";
			this.CM_Events.Size = new System.Drawing.Size(200, 26);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(199, 22);
			this.toolStripMenuItem1.Text = "MonatsTag wiederholen";
			this.toolStripMenuItem1.CheckedChanged += new System.EventHandler(this.toolStripMenuItem1_CheckedChanged);
			this.toolStripMenuItem1.CheckStateChanged += new System.EventHandler(this.toolStripMenuItem1_CheckStateChanged);
			this.toolStripMenuItem1.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMenuItem1_DropDownItemClicked);
			this.toolStripMenuItem1.DropDownOpening += new System.EventHandler(this.toolStripMenuItem1_DropDownOpening);
			this.toolStripMenuItem1.DropDownOpened += new System.EventHandler(this.toolStripMenuItem1_DropDownOpened);
			this.toolStripMenuItem1.DropDownClosed += new System.EventHandler(this.toolStripMenuItem1_DropDownClosed);
			this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
			// 
			// eventBindingSource2
			// 
			this.eventBindingSource2.DataMember = "Event";
			this.eventBindingSource2.DataSource = this.jalmeRiaDaten;
			this.eventBindingSource2.Filter = "";
			// 
			// flowLayoutPanel2
			// 
			this.flowLayoutPanel2.Controls.Add(this.BT_speichern);
			this.flowLayoutPanel2.Controls.Add(this.BT_löschen);
			this.flowLayoutPanel2.Controls.Add(this.BT_ok);
			this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.flowLayoutPanel2.Location = new System.Drawing.Point(0,0);
			this.flowLayoutPanel2.Name = "flowLayoutPanel2";
			this.flowLayoutPanel2.Size = new System.Drawing.Size(570, 30);
			this.flowLayoutPanel2.TabIndex = 0;
			// 
			// BT_speichern
			// 
			this.BT_speichern.Location = new System.Drawing.Point(3,3);
			this.BT_speichern.Name = "BT_speichern";
			this.BT_speichern.Size = new System.Drawing.Size(75, 23);
			this.BT_speichern.TabIndex = 0;
			this.BT_speichern.Text = "Speichern";
			this.toolTip1.SetToolTip(this.BT_speichern, "Alle Timer in Datei speichern");
			this.BT_speichern.UseVisualStyleBackColor = true;
			this.BT_speichern.Click += new System.EventHandler(this.BT_speichern_Click);
			// 
			// BT_löschen
			// 
			this.BT_löschen.Location = new System.Drawing.Point(84,3);
			this.BT_löschen.Name = "BT_löschen";
			this.BT_löschen.Size = new System.Drawing.Size(75, 23);
			this.BT_löschen.TabIndex = 2;
			this.BT_löschen.Text = "Löschen";
			this.toolTip1.SetToolTip(this.BT_löschen, "Ausgewählten Timer löschen");
			this.BT_löschen.UseVisualStyleBackColor = true;
			this.BT_löschen.Visible = false;
			this.BT_löschen.Click += new System.EventHandler(this.BT_löschen_Click);
			// 
			// BT_ok
			// 
			this.BT_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BT_ok.Location = new System.Drawing.Point(165, 3);
			this.BT_ok.MinimumSize = new System.Drawing.Size(75,23);
			this.BT_ok.Name = "BT_ok";
			this.BT_ok.Size = new System.Drawing.Size(75,23);
			this.BT_ok.TabIndex = 4;
			this.BT_ok.Text = "&OK";
			this.BT_ok.UseVisualStyleBackColor = true;
			// 
			// TimerDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(570, 278);
			this.Controls.Add(this.splitContainer2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(578,28);
			this.Name = "TimerDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "JalmeRia Timer";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TimerDialog_FormClosing);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			this.splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.DG_events)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.speicherBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.jalmeRiaDaten)).EndInit();
			this.CM_Events.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.eventBindingSource2)).EndInit();
			this.flowLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		private System.Windows.Forms.BindingSource speicherBindingSource;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button BT_ok;
		private System.Windows.Forms.DataGridViewCheckBoxColumn aktivDataGridViewCheckBoxColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn speicherNameDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn minuteDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn stundeDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewComboBoxColumn wochenTagDataGridViewTextBoxColumn;
		/// <summary>
		/// The first item is an empty string, so an item's index equals its day number: "01" is
		/// index 1.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn monatsTagDataGridViewTextBoxColumn;
		/// <summary>
		/// The first item is an empty string, so an item's index equals its month number: "Jan" is
		/// 1 and "Dez" is 12.
		/// </summary>
		private System.Windows.Forms.DataGridViewComboBoxColumn monatDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn jahrDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn typDataGridViewTextBoxColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn statusDataGridViewTextBoxColumn;
		/// <summary>
		/// This hidden, read-only column holds the padded tick string that checkEvents and the copy
		/// routine write.
		/// </summary>
		private System.Windows.Forms.DataGridViewTextBoxColumn timesort;
	    #endregion
	}
}
