/*
 * Keeps named text memories for a scrolling LED sign in a grid bound to the Speicher table of
 * DS_jalmeRia, saves and loads them as data set XML, and keeps the last file, COM port and window
 * state in the registry. Texts are edited as <TAG> markup, which parseToString turns into single
 * control characters and parseToTextBox turns back. Over SP_lauflicht, connect checks the device
 * identity, then senden uploads all memories and timer events and empfangen downloads them, each
 * command framed by sendComand. TI_scroll_Tick simulates the sign on PB_anzeige by blitting LED
 * cells between GDI device contexts, steered by static mode flags that parseText sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Microsoft.Win32;

namespace JalmeRia {
	public partial class SpeicherDialog : Form {
		#region Declarations
		/// <summary>
		/// Used as the registry subkey name below PUBLISHER and as the window title after New;
		/// PUBLISHER is the subkey directly below HKLM\Software.
		/// </summary>
		public const string APPLICATION_NAME = "JalmeRia";
		public const string PUBLISHER = "Ixbevo";


		/// <summary>
		/// A glyph cell is numCharCols LED columns by numCharRows LED rows, and every LED takes 7
		/// px (ledwidth 6 plus a 1 px gap), so one cell is 6 × 7 = 42 px wide and the eight rows
		/// span 56 px of the 64 px strip.
		/// </summary>
		private const int numCharCols = 6;
		private const int numCharRows = 8;
		/// <summary>
		/// colcount counts the 7 px scroll steps inside the current cell and decides when the next
		/// glyph is fetched; rowcount counts the LED rows already moved in during a vertical
		/// scroll.
		/// </summary>
		private static int colcount = 0;
		private static int rowcount = 0;
		/// <summary>
		/// One prerendered bitmap and device context per star frame for each side; the setup loops
		/// run over Stern.sterne[0].GetLength(0), which must not exceed these 16 slots.
		/// </summary>
		private static Bitmap[] sternLeftBmp = new Bitmap[16];
		private static Bitmap[] sternRightBmp = new Bitmap[16];
		private static IntPtr[] sternLeftHdc = new IntPtr[16];
		private static IntPtr[] sternRightHdc = new IntPtr[16];
		private const int ledwidth = 6;
		private const int ledheight = 6;
		private const int ledhspace = 1;
		private const int ledvspace = 1;
		/// <summary>
		/// Cells across the simulated display: 16 × 42 = 672 px, the width used by several clearing
		/// blits, while draw_width 665 matches the PictureBox.
		/// </summary>
		private const int anzeigeLength = 16;
		private const int draw_width = 665;
		private const int draw_height = 64;
		/// <summary>
		/// Set by BT_start_Click; the next scroll tick rebuilds every device context, resets all
		/// effect state and clears this flag again.
		/// </summary>
		private static bool grahpicInit = false;
		/// <summary>
		/// True only while the constructor fills the grid, so DG_speicher_RowValidating skips its
		/// name checks for the rows added there.
		/// </summary>
		private static bool gridInit = false;
		private static bool scrolling = false;
		/// <summary>
		/// Tick counts: a blink lasts blinkLenght ticks and each unit of a PAUSE parameter lasts
		/// pauseLength ticks. slowSpeed and fastSpeed are scrollTimer intervals in milliseconds, so
		/// the slow speed gives 20 ms per 7 px step.
		/// </summary>
		private const int blinkLenght = 20;
		private const int pauseLength = 20;
		private const int slowSpeed = 20;
		private const int fastSpeed = 12;
		private static int currentChar = 0;
		/// <summary>
		/// Largest number of glyphs a graphic may have; parseText ignores longer graphics.
		/// </summary>
		private const int currentGraphicMAXLength = 4;
		private static int blinkCount = 0;
		private static int pause = 0;
		private static bool showDate = false;
		private static string dateString = "";
		private static int currentDateChar = 0;
		private static bool showTime = false;
		private static int currentTimeChar = 0;
		private static string timeString = "";
		private static bool showTemp = false;
		private static string tempString = "";
		private static int currentTempChar = 0;
		/// <summary>
		/// breit is wide mode, where each LED column is drawn twice and a glyph takes two cells.
		/// switchSmall and switchWide note a width change, so that moveOneChar shifts memHdc once
		/// by the width of the glyph already in place.
		/// </summary>
		private static bool breit = false;
		private static bool switchSmall = false;
		private static bool switchWide = false;
		private static bool vertikal = false;
		private static bool centered = false;
		/// <summary>
		/// skipMove tells the next moveOneChar that an effect already placed the content, so memHdc
		/// must not be shifted; skipScroll makes the current tick skip its animation step.
		/// </summary>
		private static bool skipMove = false;
		private static bool skipScroll = false;
		private static bool showGraph = false;
		private static int currentGraphic = 0;
		private static int currentGraphicLength = 0;
		private static int currentGraphicChar = 0;
		private static bool einschiessen = false;
		private static int shot_count = 0;
		private static bool wischen = false;
		private static int wischencount = 0;
		private static bool stern = false;
		private static int sterncount = 0;
		private static int sternloop = 0;
		private const int sterncountrepeat = 5;
		private static bool überblenden = false;
		private static bool einblenden = false;
		private static int blendencount = 0;
		private static int spaltenSchritt = 0;
		private static int zeilenSchritt = 0;
		/// <summary>
		/// Passed to initStern as leftaligned; the left star is drawn with !linksbündig (true) and
		/// the right one with linksbündig (false), which mirrors it.
		/// </summary>
		private const bool zentriert = true;
		private const bool linksbündig = false;
		/// <summary>
		/// A device reply line must start with this text for connect and findMT4000Device to accept
		/// the port.
		/// </summary>
		private const string mtKennung = "MT4007";
		/// <summary>
		/// Caps the list lines read after the L command; once more than this many lines have
		/// arrived, reading stops.
		/// </summary>
		private const int maxFileEntries = 500;
		/// <summary>
		/// Column and row offsets for the fade effect; their lengths give RANDOM_SPALTEN and
		/// RANDOM_ZEILEN, the moduli that keep the fade's table indexes in range.
		/// </summary>
		private static int[] random_spalten_offset = { 2, 4, 0, 5, 1, 3 };
		private static int[] random_zeilen_offset = { 2, 5, 3, 1, 7, 4, 6 };
		private static int RANDOM_SPALTEN = random_spalten_offset.GetLength(0);
		private static int RANDOM_ZEILEN = random_zeilen_offset.GetLength(0);
		private static bool connected = false;
		private const string fileExtension = ".med";
		private TimerDialog myTD;
		private EinstellungenDialog myED;
		private Info myInfo = new Info();
		/// <summary>
		/// Static unsaved-changes flag: grid edits, setChange and a device download set it; New, a
		/// successful save and the end of the constructor clear it. Closing and New ask to save
		/// while it is set.
		/// </summary>
		private static bool changedFlag = false;

		/// <summary>
		/// Public so that code holding this form can mark the data as changed, which makes closing
		/// and New ask to save.
		/// </summary>
		public void setChange() {
			changedFlag = true;
		}

		private Stream currentFile;
		/// <summary>
		/// Grid row used by the simulator, the Anzeigen command and the text editor; RowEnter and
		/// the edit handlers keep it at the row last entered or edited.
		/// </summary>
		private int rowIndexDisplayTextEdited;
		private Object[] ports;
		/// <summary>
		/// Font selector read from the ISOFont registry value and passed to
		/// FontsTable.zeichenSpalten for each glyph.
		/// </summary>
		private int isoFont;
		private Graphics anzeigeGraphic;
		/// <summary>
		/// memBmp is the off-screen strip the scroll reads from, blackBmp an all-black source for
		/// clearing, and saveBmp a scratch copy for blinking and centering. The drawing itself goes
		/// through the matching HDC fields, which hold GDI bitmaps made from these by GetHbitmap.
		/// </summary>
		private static Bitmap memBmp;
		private static Bitmap blackBmp;
		private static Bitmap saveBmp;
		private static IntPtr ledBitmap;
		private static IntPtr anzeigeHdc;
		private static IntPtr memHdc;
		private static IntPtr blackHdc;
		private static IntPtr saveHdc;
		private static IntPtr ledHdc;

		#region Too slow
		/// <summary>
		/// These GDI calls return handles as int; callers wrap them in IntPtr before passing them
		/// on.
		/// </summary>
		[DllImport("gdi32.dll")]
		private static extern int CreateCompatibleDC(IntPtr hDC);

		[DllImport("gdi32.dll")]
		private static extern int DeleteDC(IntPtr HDC);

		[DllImport("gdi32.dll")]
		private static extern int SelectObject(IntPtr HDC, IntPtr hObject);


		[DllImport("gdi32.dll")]
		private static extern int DeleteObject(IntPtr hObject);

		[DllImport("gdi32.dll")]
		private static extern int BitBlt(IntPtr hdcDest, int nXOriginDest, int nYOriginDest,
										int nWidthDest, int nHeightDest, IntPtr hdcSrc,
										int nXOriginSrc, int nYOriginSrc, int dwRop);

		[DllImport("gdi32.dll")]
		private static extern int CreateCompatibleBitmap(IntPtr refDC, int nWidth, int nHeight);
		#endregion

		/// <summary>
		/// Raster operation that makes BitBlt copy source pixels unchanged; every blit in this
		/// class uses it.
		/// </summary>
		private const int SRCCOPY = 0x00CC0020;
		private const int BLACKNESS = 0x00000042;
		/// <summary>
		/// While set, the animation step of each tick is skipped; blink and pause set it and clear
		/// it again when they end.
		/// </summary>
		private bool stop;

		[DllImport("user32")]
		private static extern int GetDC(int hWnd);

		[DllImport("user32")]
		private static extern int ReleaseDC(int hWnd, int hDC);

		[DllImport("kernel32.dll")]
		private static extern uint GetLastError();

		private string currentText = "";
		/// <summary>
		/// Month abbreviations are indexed by month − 1. Day names are indexed 0..6 from Monday,
		/// followed by Mo-Fr at 7 and Sa-So at 8; senden and empfangen map these names to and from
		/// event bytes.
		/// </summary>
		private string[] monatsNamen = { "Jan", "Feb", "Mrz", "Apr", "Mai", "Jun", "Jul", "Aug", "Sep", "Okt", "Nov", "Dez" };
		private string[] wtNamen = { "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag", "Sonntag", "Mo-Fr", "Sa-So" };
		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread rather than the UI thread, so
		/// the tick handler guards itself with TI_scroll_Tick_lock.
		/// </summary>
		private System.Timers.Timer scrollTimer = new System.Timers.Timer();
		private System.Timers.Timer delayTimer = new System.Timers.Timer();
		private bool foundDevice;
		private string COMPortName = "";
		/// <summary>
		/// Interval to restore after a vertical scroll, which runs at a slower interval.
		/// </summary>
		private double currentTimerSpeed = slowSpeed;
		/// <summary>
		/// 0 when no tick is running, 1 while TI_scroll_Tick is busy.
		/// </summary>
		private int TI_scroll_Tick_lock;
		/// <summary>
		/// Set by delay and cleared by TI_delay_Tick when delayTimer fires.
		/// </summary>
		private bool waitdelay;
		private string MSG_BT_search_mt4000_device;
		/// <summary>
		/// Counts the ErrorReceived events of the serial port.
		/// </summary>
		private int errrec;
		private String[] sp_names;
		private int back_x;
		#endregion
		#region WinFormDesigner
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.StatusStrip SS_zustand;

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem neuToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem speichernToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem speichernUnterToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem timerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.Button BT_ändern;
		private System.Windows.Forms.Button BT_löschen;
		private System.Windows.Forms.Button BT_start;
		private System.IO.Ports.SerialPort SP_lauflicht;
		private System.Windows.Forms.OpenFileDialog OFD_speicher;
		private System.Windows.Forms.SaveFileDialog SFD_speicher;
		private System.Windows.Forms.ToolStripMenuItem öffnenToolStripMenuItem;
		private JalmeRia.DatenGridView DG_speicher;
		private System.Windows.Forms.ToolStripStatusLabel SL_status;
		private System.Windows.Forms.ToolStripMenuItem lauflichtToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sendenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem empfangenToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
		private System.Windows.Forms.ToolStripProgressBar TSProgress;
		private System.Windows.Forms.Button BT_senden;
		private System.Windows.Forms.Button BT_empfangen;
		private System.Windows.Forms.ComboBox CB_COM_Select;
		private System.Windows.Forms.PictureBox PB_anzeige;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.Button BT_anzeigen;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private JalmeRiaDaten DS_jalmeRia;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
		private System.Windows.Forms.DataGridViewTextBoxColumn SpeicherName;
		private System.Windows.Forms.DataGridViewTextBoxColumn SpeicherText;
		private System.Windows.Forms.ToolStripMenuItem simulatorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem1;
		private Button BT_search_mt4000_device;
		private Label label2;
		private Label label1;
		private Label label3;
		private Label label4;
		private ToolStripMenuItem versionToolStripMenuItem;
		private Button BT_stop;

		/// <summary>
		/// In this order, it builds the window, allocates the simulator bitmaps, binds the grid,
		/// loads the last file named in the registry and searches the serial ports for the device.
		/// </summary>
		public SpeicherDialog() {
			InitializeComponent();

			new Properties.Settings();

			String myVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
			String[] versionParts = myVersion.Split('.');
			versionToolStripMenuItem.Text = "Version " + versionParts[0] + "." + versionParts[1] + "." + versionParts[2];
			// Suppresses row validation while rows are added and the last file is loaded below.
			gridInit = true;

			// delayTimer stays disabled until delay() starts it.
			delayTimer.Enabled = false;
			delayTimer.Elapsed += new ElapsedEventHandler(TI_delay_Tick);


			// The scroll timer gets its handler here but stays disabled until BT_start_Click
			// enables it.
			scrollTimer.Interval = fastSpeed;
			scrollTimer.Elapsed += new ElapsedEventHandler(TI_scroll_Tick);

			// 833 px is the 665 px visible width plus 168 px (four cells of 42 px). That leaves
			// room beyond the visible edge to draw the next glyph, including a wide 84 px one.
			int bmpwidth = 833;
			memBmp = new Bitmap(bmpwidth, draw_height);
			blackBmp = new Bitmap(bmpwidth, draw_height);
			saveBmp = new Bitmap(bmpwidth, draw_height);

			// Each star frame gets a left and a right bitmap, each as wide as the frame's column
			// count × 7 px.
			for (int i = 0; i < Stern.sterne[0].GetLength(0); i++) {
				sternLeftBmp[i] = new Bitmap(Stern.sterne[0][i].GetLength(0) * 7, draw_height);
				sternRightBmp[i] = new Bitmap(Stern.sterne[0][i].GetLength(0) * 7, draw_height);
			}
			// Both strips start as opaque black, so clearing blits from blackHdc and the first
			// scroll steps show dark LEDs.
			for (int x = 0; x < bmpwidth; x++) {
				for (int y = 0; y < draw_height; y++) {
					// Fill memory bitmap
					blackBmp.SetPixel(x, y, Color.Black);
					memBmp.SetPixel(x, y, Color.Black);
				}
			}

			// A binding failure is reported as Fehler 02 and does not stop construction.
			DS_jalmeRia.Locale = CultureInfo.CurrentUICulture;
			DG_speicher.AutoGenerateColumns = false;
			try {
				DG_speicher.DataSource = DS_jalmeRia;
				DG_speicher.DataMember = "Speicher";
			} catch (Exception ex) {
				nachricht("Fehler beim Festlegen des Datenmodells.\n\r" + ex.Message, "Fehler 02");
			}

			// Every fresh data set gets a STANDARD memory; the delete button and the Delete key
			// refuse to remove it.
			DS_jalmeRia.Tables["Speicher"].Rows.Add(new Object[] { "STANDARD", "" });

			// readRegistry has put the last file name into OFD_speicher. If opening that name
			// fails, the exception is swallowed, currentFile stays null and the grid keeps only
			// the STANDARD row.
			if (readRegistry() == true) {
				try {
					currentFile = OFD_speicher.OpenFile();
				} catch (Exception) {
				}
				if (currentFile != null) {
					readFile(currentFile, OFD_speicher.FileName);                    
				}
			}

			// Loading a file fires cell change events that set changedFlag, so the flag is cleared
			// after loading.
			changedFlag = false;

			// The timer dialog is created once and given the data set;
			// timerToolStripMenuItem_Click_1 refreshes it again before each showing.
			myTD = new TimerDialog(this);
			myTD.initTD(DS_jalmeRia);

			myED = new EinstellungenDialog(this);

			// look for active serial ports
			UpdateAvialableCOMPorts();

			// search for connected MT4000 devices
			foundDevice = findMT4000Device();
			// The device search has already probed every serial port; each port that opens but
			// does not answer costs up to its 300 ms read timeout.
			setDeviceAccessibility(foundDevice);
			// From here on, row validation applies to user edits.
			gridInit = false;
		}

		private void setDeviceAccessibility(Boolean acc) {
		}

		/// <summary>
		/// Opens HKLM\Software for writing and creates the PUBLISHER and APPLICATION_NAME subkeys
		/// when missing. It then reads LastFile, LastCOMport, ISOFont and WindowState, writing
		/// defaults for values that do not exist. Any exception, such as missing write access,
		/// returns false, and the constructor then skips loading the last file.
		/// </summary>
		private Boolean readRegistry() {
			Object value = null;
			RegistryKey baseKey = null;
			RegistryKey currentKey = null;
			try {
				baseKey = Registry.LocalMachine.OpenSubKey("Software", true);
				if (baseKey == null)
					return false;

				currentKey = baseKey.OpenSubKey(PUBLISHER, true);
				if (currentKey == null) {
					currentKey = baseKey.CreateSubKey(PUBLISHER);
				}
				baseKey = currentKey;

				currentKey = baseKey.OpenSubKey(APPLICATION_NAME, true);
				if (currentKey == null) {
					currentKey = baseKey.CreateSubKey(APPLICATION_NAME);
				}
				baseKey = currentKey;

				// LastFile becomes the open dialog's file name, which the constructor opens right
				// after this call.
				value = baseKey.GetValue("LastFile");
				if (value == null) {
					baseKey.SetValue("LastFile", "");
					value = "";
				}
				OFD_speicher.FileName = value.ToString();
				baseKey = currentKey;
				value = baseKey.GetValue("LastCOMport");
				if (value == null) {
					baseKey.SetValue("LastCOMport", "");
					value = "";
				}
				COMPortName = value.ToString();

				baseKey = currentKey;
				value = baseKey.GetValue("ISOFont");
				if (value == null) {
					baseKey.SetValue("ISOFont", "0");
					value = "0";
				}
				// An empty ISOFont counts as 0. A non-numeric value makes Int32.Parse throw, so
				// the method returns false and WindowState is not applied.
				if (value.Equals("")) {
					value = "0";
				}
				isoFont = Int32.Parse(value.ToString());
				baseKey = currentKey;
				value = baseKey.GetValue("WindowState");
				if (value == null) {
					baseKey.SetValue("WindowState", "0");
					WindowState = FormWindowState.Normal;
				} else {
					// "1" maximizes, "2" minimizes and anything else gives a normal window;
					// writeRegistry stores the same codes.
					if (value.Equals("1"))
						WindowState = FormWindowState.Maximized;
					else if (value.Equals("2"))
						WindowState = FormWindowState.Minimized;
					else
						WindowState = FormWindowState.Normal;
				}
			} catch (Exception e) {
				e.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes LastFile from SFD_speicher.FileName, the current save name, which New and a
		/// failed read set to empty. It also writes LastCOMport and WindowState and leaves ISOFont
		/// as it is. It returns false on any exception, and callers continue either way.
		/// </summary>
		private Boolean writeRegistry() {
			RegistryKey baseKey = null;
			RegistryKey currentKey = null;
			try {
				baseKey = Registry.LocalMachine.OpenSubKey("Software", true);
				if (baseKey == null)
					return false;

				currentKey = baseKey.OpenSubKey(PUBLISHER, true);
				if (currentKey == null) {
					currentKey = baseKey.CreateSubKey(PUBLISHER);
				}
				baseKey = currentKey;

				currentKey = baseKey.OpenSubKey(APPLICATION_NAME, true);
				if (currentKey == null) {
					currentKey = baseKey.CreateSubKey(APPLICATION_NAME);
				}
				baseKey = currentKey;

				baseKey.SetValue("LastFile", SFD_speicher.FileName);
				baseKey.SetValue("LastCOMport", COMPortName);
				if (WindowState.Equals(FormWindowState.Minimized))
					baseKey.SetValue("WindowState", "2");
				else if (WindowState.Equals(FormWindowState.Maximized))
					baseKey.SetValue("WindowState", "1");
				else
					baseKey.SetValue("WindowState", "0");
			} catch (Exception e) {
				e.ToString();
				return false;
			}
			return true;
		}

		public DataSet getDataset() {
			return DS_jalmeRia;
		}
		#endregion
		#region Event Handlers

		/// <summary>
		/// Writes the data set as XML to the current save name, or runs Save As when there is none.
		/// Returns false after showing Fehler 03 when writing fails.
		/// </summary>
		public Boolean speichern() {
			if (!SFD_speicher.FileName.Equals("")) {
				try {
					SFD_speicher.AddExtension = true;
					SFD_speicher.DefaultExt = "xml";
					// OpenFile of a SaveFileDialog creates or truncates the named file, so the old
					// content is replaced, not appended to.
					this.currentFile = SFD_speicher.OpenFile();
					DS_jalmeRia.WriteXml(currentFile);
					this.currentFile.Close();
				} catch (Exception ex) {
					if (this.currentFile != null) {
						this.currentFile.Close();
					}
					nachricht("Fehler beim Abspeichern.\n\r" + ex.Message, "Fehler 03");
					return false;
				}

				return true;
			}

			return speichernUnter();
		}

		public Boolean speichernUnter() {
			// Commits a pending grid edit so that the text being typed is included in the file.
			DG_speicher.EndEdit();
			SFD_speicher.InitialDirectory = ".\\";
			SFD_speicher.Filter = "xml Dateien (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
			SFD_speicher.FilterIndex = 1;
			SFD_speicher.RestoreDirectory = true;
			SFD_speicher.AddExtension = true;
			SFD_speicher.DefaultExt = "xml";

			if (SFD_speicher.ShowDialog() == DialogResult.OK) {
				if ((this.currentFile = SFD_speicher.OpenFile()) != null) {
					try {
						DS_jalmeRia.WriteXml(currentFile);
						this.currentFile.Close();
					} catch (Exception e) {
						this.currentFile.Close();
						nachricht("Fehler beim Speichern.\n\r" + e.Message, "Fehler 04");
						return false;
					}

					String title = SFD_speicher.FileName;
					title = title.Substring(title.LastIndexOf("\\") + 1);
					this.Text = title;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Cancel stops everything, Yes saves first and stops if saving fails, and No discards the
		/// changes.
		/// </summary>
		private void neuToolStripMenuItem_Click(object sender, System.EventArgs e) {
			if (changedFlag) {
				DialogResult result = MessageBox.Show("Änderungen speichern?",
					"Datei Neu", MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				if (result == DialogResult.Cancel)
					return;

				if (result == DialogResult.Yes) {
					if (!speichern()) {
						return;
					}
				}
			}
			newFile();
		}

		/// <summary>
		/// Clear empties every table of the data set, timer events included, before the STANDARD
		/// row is added back.
		/// </summary>
		private void newFile() {
			DS_jalmeRia.Clear();    // Eigentlich .clear mit allen Abhängigkeiten

			SFD_speicher.FileName = "";
			this.Text = APPLICATION_NAME;
			DS_jalmeRia.Tables["Speicher"].Rows.Add(new object[] { "STANDARD", "" });
			changedFlag = false;
		}

		/// <summary>
		/// EndEdit and Validate push the grid's pending edit into the data set before writing;
		/// changedFlag is cleared only if the save succeeded.
		/// </summary>
		private void speichernToolStripMenuItem_Click(object sender, System.EventArgs e) {
			DG_speicher.EndEdit();
			Validate();
			if (speichern()) {
				changedFlag = false;
			}
		}

		private void speichernUnterToolStripMenuItem_Click(object sender, System.EventArgs e) {
			DG_speicher.EndEdit();
			Validate();
			if (speichernUnter()) {
				changedFlag = false;
			}
		}

		private void beendenToolStripMenuItem_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Disables the main area during the serial exchange and tells the device to play the
		/// selected memory; the port is closed afterwards.
		/// </summary>
		private void BT_anzeigen_Click(System.Object sender, System.EventArgs e) {
			splitContainer1.Enabled = false;

			Cursor = Cursors.WaitCursor;
			if (!connect(false)) {
				Cursor = Cursors.Default;
				nachricht("Keine Verbindung zur Laufschrift\n\r", "Fehler 17");
				BT_anzeigen.Enabled = true;
				splitContainer1.Enabled = true;
				return;
			}
			Cursor = Cursors.Default;

				anzeigen();
			SP_lauflicht.Close();
			splitContainer1.Enabled = true;
		}

		/// <summary>
		/// Sends "P" plus the lower-case memory name of the selected row, and the device must
		/// answer with a line starting with PLAY. A timeout gives Fehler 18; any other answer gives
		/// Fehler 19 with the reply shown.
		/// </summary>
		private void anzeigen() {
			String resp = "";
			String name = DG_speicher.Rows[rowIndexDisplayTextEdited].Cells["SpeicherName"].Value.ToString();
			String fileEntry = "P" + name.ToLower();
			sendComand(fileEntry);
			try {
				resp = SP_lauflicht.ReadLine();
			} catch (System.TimeoutException) {
				nachricht("Anzeigen des Speichers " + name + " fehlgeschlagen\n\r", "Fehler 18");
				return;
			}
			if (!resp.StartsWith("PLAY")) {
				nachricht("Anzeigen des Speichers " + name + " fehlgeschlagen:\n\r" + resp, "Fehler 19");
				return;
			}
		}

		/// <summary>
		/// Opens the text editor for the grid's current row; without a current row nothing happens.
		/// </summary>
		private void bt_DisplayTextEdit_Click(System.Object sender, System.EventArgs e) {
			if (DG_speicher.CurrentRow == null) {
				return; 
			}
			rowIndexDisplayTextEdited = DG_speicher.CurrentRow.Index;

			String name = DG_speicher.Rows[rowIndexDisplayTextEdited].Cells["SpeicherName"].Value.ToString();
			String text = DG_speicher.Rows[rowIndexDisplayTextEdited].Cells["SpeicherText"].Value.ToString();
			showDisplayTextEdit(name, text);
		}

		/// <summary>
		/// Only OK writes the edited text back. The cell write raises CellValueChanged, which sets
		/// changedFlag, and enableStart rechecks whether Start may be pressed.
		/// </summary>
		private void showDisplayTextEdit(String name, String text) {
			DisplayTextEdit d = new DisplayTextEdit(name, text);
			d.init();
			DialogResult result = d.ShowDialog();
			if (result == DialogResult.OK) {
				DG_speicher.Rows[rowIndexDisplayTextEdited].Cells["SpeicherText"].Value = d.getText();
				enableStart(rowIndexDisplayTextEdited);
			}
		}

		/// <summary>
		/// Shows the open dialog and loads the chosen file; readFile closes the stream.
		/// </summary>
		private void öffnenToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			OFD_speicher.InitialDirectory = ".\\";
			OFD_speicher.Filter = "xml Dateien (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
			OFD_speicher.FilterIndex = 1;
			OFD_speicher.RestoreDirectory = true;

			if (OFD_speicher.ShowDialog() == DialogResult.OK) {
				if ((this.currentFile = OFD_speicher.OpenFile()) != null) {
					readFile(currentFile, OFD_speicher.FileName);
				}
			}
		}

		/// <summary>
		/// A read error is reported and the grid is still rebound, but the save name is cleared, so
		/// a later Save asks for a file instead of overwriting this one. The stream is closed here.
		/// </summary>
		private void readFile(Stream myFile, String filename) {
			// Clearing first makes the file replace the current memories and events instead of
			// merging into them.
			try {
				DS_jalmeRia.Clear();
				DS_jalmeRia.ReadXml(myFile, XmlReadMode.Auto);
			} catch (Exception ex) {
				nachricht("Fehler beim Lesen der Datei.\n\r" + ex.Message, "Fehler 05");
				filename = "";
			}

			// The grid is rebound after every read, a failed one too, so it shows whatever the
			// data set now holds.
			DS_jalmeRia.Locale = CultureInfo.CurrentUICulture;
			DG_speicher.AutoGenerateColumns = false;
			DG_speicher.DataSource = DS_jalmeRia;
			DG_speicher.DataMember = "Speicher";

			SFD_speicher.FileName = filename;

			// The title shows the part after the last backslash, or only "JalmeRia - " when the
			// read failed and the name was cleared.
			filename = filename.Substring(filename.LastIndexOf("\\") + 1);
			this.Text = "JalmeRia - " + filename;
			myFile.Close();
		}

		/// <summary>
		/// Shared warning box; the titles passed in are numbered error codes such as "Fehler 17".
		/// </summary>
		public void nachricht(String text, String titel) {
			MessageBox.Show(text, titel, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Guards deletion by the Delete key. The new-entry row passes, a row named exactly
		/// STANDARD is refused, and any other row needs a Yes, with No as the default button.
		/// </summary>
		private void DG_speicher_UserDeletingRow(System.Object sender, System.Windows.Forms.DataGridViewRowCancelEventArgs e) {
			if (!e.Row.IsNewRow) {
				if (e.Row.Cells["SpeicherName"].FormattedValue.ToString().Equals("STANDARD")) {
					MessageBox.Show("Der STANDARD Speicher kann nicht entfernt werden", "Fehler",
						MessageBoxButtons.OK, MessageBoxIcon.Error,
						MessageBoxDefaultButton.Button1);
					e.Cancel = true;
					return;
				}
				DialogResult result = MessageBox.Show("Sind Sie sicher?",
				"Speicher entfernen?", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (result == DialogResult.No) {
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Fewer than three grid rows only raises a warning. The timer dialog opens anyway, after
		/// the grid's edit is committed and the dialog is refreshed from the data set.
		/// </summary>
		private void timerToolStripMenuItem_Click_1(System.Object sender, System.EventArgs e) {
			if (DG_speicher.Rows.Count < 3) {
				MessageBox.Show("Sie müssen mindestens zwei SpeicherNamen erstellen.", "Hinweis zur Verwendung des Timers",
					MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
			}
			DG_speicher.EndEdit();
			DG_speicher.InvalidateRow(DG_speicher.CurrentRow.Index);
			DG_speicher.Invalidate();
			myTD.initTD(DS_jalmeRia);
			myTD.ShowDialog();
		}

		/// <summary>
		/// Applies the same checks as DG_speicher_UserDeletingRow, for the Entfernen button.
		/// </summary>
		private void BT_löschen_Click(System.Object sender, System.EventArgs e) {
			if (DG_speicher.CurrentRow == null) {
				return;
			}
			if (DG_speicher.CurrentRow.IsNewRow) {
				return;
			}
			if (DG_speicher.CurrentRow.Cells["SpeicherName"].FormattedValue.ToString().Equals("STANDARD")) {
				MessageBox.Show("Der STANDARD Speicher kann nicht entfernt werden", "Fehler",
					MessageBoxButtons.OK, MessageBoxIcon.Error,
					MessageBoxDefaultButton.Button1);
				return;
			}

			DialogResult result = MessageBox.Show("Sind Sie sicher?",
			"Speicher entfernen?", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.Yes) {
				// The row the grid line is bound to, so a sorted grid removes the selected memory.
				DS_jalmeRia.Tables["Speicher"].Rows.Remove(((DataRowView)DG_speicher.CurrentRow.DataBoundItem).Row);
			}
		}

		/// <summary>
		/// Only a double click in column 1, the text column, of a row with a name opens the editor.
		/// Header clicks give a negative row index and are ignored.
		/// </summary>
		private void DG_speicher_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			if (e.RowIndex < 0 || DG_speicher.CurrentRow.IsNewRow) {
				return;
			}
			if (DG_speicher.Rows[e.RowIndex].Cells["SpeicherName"].FormattedValue.ToString().Equals(String.Empty)) {
				return;
			}

			if (1 != e.ColumnIndex) {
				return;
			}
			rowIndexDisplayTextEdited = e.RowIndex;

			String name = DG_speicher.Rows[e.RowIndex].Cells["SpeicherName"].Value.ToString();
			// A null text is replaced by an empty string, so ToString below works and the editor
			// starts empty.
			if (DG_speicher.Rows[e.RowIndex].Cells["SpeicherText"].Value == null) {
				DG_speicher.Rows[e.RowIndex].Cells["SpeicherText"].Value = "";
			}
			String text = DG_speicher.Rows[e.RowIndex].Cells["SpeicherText"].Value.ToString();
			showDisplayTextEdit(name, text);
		}

		private void DG_speicher_KeyPress(Object sender, KeyPressEventArgs e) {
		}

		/// <summary>
		/// The settings dialog is reused: setDateTime and refresh_state(true) prepare it before
		/// each modal showing, with this form as owner.
		/// </summary>
		private void einstellungenToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			myED.setDateTime();
			myED.refresh_state(true);
			myED.ShowDialog(this);
		}

		private void einstellungenToolStripMenuItem1_Click(System.Object sender, System.EventArgs e) {
			SimulatorEinstellungen mySE = new SimulatorEinstellungen();
			mySE.ShowDialog();
		}

		private void infoToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
			myInfo.ShowDialog();
		}
		#endregion

		/// <summary>
		/// Returns the port names as objects ready for ComboBox.Items.AddRange; any exception
		/// yields an empty array.
		/// </summary>
		protected Object[] SearchForAvialableCOMPorts() {
			try {
				List<Object> comlist = new System.Collections.Generic.List<Object>(0);
				comlist.AddRange(SerialPort.GetPortNames());
				return comlist.ToArray();
			} catch (System.Exception) {
			}
			return new Object[0];
		}

		/// <summary>
		/// Refreshes the combo box only when at least one port exists, then selects COMPortName.
		/// IndexOf gives −1 for a name not in the list, which clears the selection; e.g. ports COM1
		/// and COM3 with COMPortName "COM3" select index 1. A change of SelectedIndex raises
		/// SelectedIndexChanged, which runs COM_change_item.
		/// </summary>
		protected void UpdateAvialableCOMPorts() {
			ports = SearchForAvialableCOMPorts();
			if (ports.GetLength(0) > 0) {
				CB_COM_Select.Items.Clear();
				CB_COM_Select.Items.AddRange(ports);
				int selectedindex = 0;
				try {
					selectedindex = CB_COM_Select.Items.IndexOf(COMPortName);
				} catch {
					selectedindex = 0;
				}
				if (CB_COM_Select.SelectedIndex != selectedindex) {
					CB_COM_Select.SelectedIndex = selectedindex;

				}
			}
		}

		/// <summary>
		/// Accepts only COM1..COM255, and each valid change is written to the registry at once.
		/// Only COMPortName changes; connect opens that port.
		/// </summary>
		private void COM_change_item() {
			if (CB_COM_Select.SelectedItem != null && CB_COM_Select.SelectedItem.ToString().StartsWith("COM") && CB_COM_Select.SelectedItem.ToString().Length > 3) {
				Int32 i = 0;
				try {
					// Substring(3) keeps the number, e.g. "COM12" gives 12. A name like "COMx"
					// fails to convert and counts as 0, which the range check rejects.
					i = Convert.ToInt32(CB_COM_Select.SelectedItem.ToString().Substring(3));
				} catch (Exception) {
					i = 0;
				}
				if (i >= 1 && i <= 255) {
					COMPortName = CB_COM_Select.SelectedItem.ToString();
					writeRegistry();
				}
			}
		}

		private void CB_COM_Select_DropDown(object sender, EventArgs e) {
			SetTextThreadSave("");
		}

		/// <summary>
		/// MouseEnter and MouseDown refresh the port list, so newly attached ports appear before
		/// the list opens.
		/// </summary>
		private void CB_COM_Select_MouseEnter(object sender, EventArgs e) {
			UpdateAvialableCOMPorts();
		}

		private void CB_COM_Select_MouseDown(object sender, MouseEventArgs e) {
			UpdateAvialableCOMPorts();
		}

		private void CB_COM_Select_MouseLeave(object sender, EventArgs e) {
		}

		private void CB_COM_Select_SelectedIndexChanged(object sender, EventArgs e) {
			COM_change_item();
		}

		private Object currentSpeicherName;

		/// <summary>
		/// Checks a committed row: an empty name cancels the edit with an error text, and the
		/// upper-cased name may hold only A–Z, 0–9 and '_'. The check is skipped for the new-entry
		/// row and during construction.
		/// </summary>
		private void DG_speicher_RowValidating(object sender, DataGridViewCellCancelEventArgs e) {
			DG_speicher.Rows[e.RowIndex].ErrorText = "";
			if (DG_speicher.Rows[e.RowIndex].IsNewRow) {
				return;
			}
			if (gridInit) {
				return;
			}
			String value = DG_speicher.Rows[e.RowIndex].Cells["SpeicherName"].FormattedValue.ToString();
			if (value.Equals("")) {
				e.Cancel = true;
				DG_speicher.Rows[e.RowIndex].ErrorText = "Der Speichername muss angegeben werden\n\r";
			}
			char[] name = value.ToUpper().ToCharArray();
			for (int i = 0; i < name.Length; i++) {
				// Characters between '@' and '[' are A–Z and those between '/' and ':' are 0–9.
				// Anything else that is not '_' cancels, e.g. "MÜLL" fails on 'Ü'.
				if (name[i] <= '@' || name[i] >= '[') {
					if (name[i] <= '/' || name[i] >= ':') {
						if (name[i] != '_') {
							e.Cancel = true;
							DG_speicher.Rows[e.RowIndex].ErrorText = "Der Speichername muss aus Buchstaben, Zahlen oder Unterstrich bestehen, es können keine Umlaute verwendet werden\n\r";
						}
					}

				}
				DG_speicher.Rows[e.RowIndex].Cells["SpeicherName"].Value = value;
			}
		}

		/// <summary>
		/// Toggles the simulator. Stopping disables the timer, and also the button when the text is
		/// empty. Starting converts the row text to control-character form and lets the next tick
		/// set up drawing from the first character.
		/// </summary>
		private void BT_start_Click(System.Object sender, System.EventArgs e) {
			if (scrolling) {
				// Stop scrolling
				scrolling = false;
				scrollTimer.Enabled = false;
				BT_start.Text = "Start \n\rSimulation";
				if (DG_speicher.Rows[rowIndexDisplayTextEdited].Cells["SpeicherText"].FormattedValue == null) {
					BT_start.Enabled = false;
				}
				if ((String)DG_speicher.Rows[rowIndexDisplayTextEdited].
					Cells["SpeicherText"].FormattedValue == "") {
					BT_start.Enabled = false;
					return;
				}
			} else {
				// Start scrolling
				scrolling = true;
				BT_start.Text = "Stop";
				PB_anzeige.Refresh();
				// parseToString turns the <TAG> markup into the single control characters that
				// parseText reads.
				currentText = parseToString((String)DG_speicher.Rows[rowIndexDisplayTextEdited].Cells["SpeicherText"].Value);
				grahpicInit = true;
				currentChar = 0;
				scrollTimer.Enabled = true;
			}
		}

		/// <summary>
		/// Draws a glyph of ch.Length columns with its left edge at hpos. Each byte of ch is one LED column,
		/// and bit col+1 lights row 7 - col. So bit 1 is the bottom row and bit 0 is not read. In
		/// wide mode each column is drawn twice, 14 px apart, giving an 84 px glyph.
		/// </summary>
		private void drawChar(IntPtr hdc, byte[] ch, int hpos) {
			int row_hpos = hpos;
			int x, sx, sy;
			int row, col;
			sx = 7;
			sy = 7;
			// The loop variable row runs over the glyph's columns, one byte each. bv is shifted
			// before each test, so the first test reads bit 1; e.g. a byte of 0x02 lights only the
			// LED at y = 7 × 7 = 49, the bottom row.
			for (row = 0; row < ch.Length; row++) {
				int bv = 1;
				if (breit) {
					int xAus = (row * 2 * sx) + row_hpos;
					for (col = 0; col < numCharRows; col++) {
						int yAus = (7 - col) * sy;
						if ((ch[row] & (bv <<= 1)) > 0) {
							BitBlt(hdc, xAus, yAus, ledwidth, ledheight, ledHdc, 0, 0, SRCCOPY);
							BitBlt(hdc, xAus + sx, yAus, ledwidth, ledheight, ledHdc, 0, 0, SRCCOPY);
						}
					}
				} else {
					x = (row * sx) + row_hpos;
					for (col = 0; col < numCharRows; col++) {
						int yAus = (7 - col) * sy;
						if ((ch[row] & (bv <<= 1)) > 0) {
							BitBlt(hdc, x, yAus, ledwidth, ledheight, ledHdc, 0, 0, SRCCOPY);
						}
					}
				}
			}
		}


		/// <summary>
		/// Renders one star frame into its own device context after clearing it to black. With
		/// leftaligned false the columns are mirrored: column row goes to x = (sternwidth − row −
		/// 1) × 7, so a 6-column star draws its column 0 at x = 35.
		/// </summary>
		private void initStern(IntPtr hdc, byte[] star, bool leftaligned) {
			int sx = 7, sy = 7;
			int sternwidth = star.GetLength(0);
			int sternheight = numCharRows;
			int row_hpos;
			int x;
			int row, col;

			BitBlt(hdc, 0, 0, sternwidth * sx, draw_height, blackHdc, 0, 0, SRCCOPY);

			for (row = 0; row < sternwidth; row++) {
				int bv = 1;
				if (leftaligned) {
					row_hpos = row * sx;
				} else {
					row_hpos = (sternwidth - row - 1) * sx;
				}
				x = row_hpos;
				for (col = 0; col < sternheight; col++) {
					int yAus = (sternheight - 1 - col) * sy;
					if ((star[row] & (bv <<= 1)) > 0) {
						BitBlt(hdc, x, yAus, ledwidth, ledheight, ledHdc, 0, 0, SRCCOPY);
					}
				}
			}
		}

		/// <summary>
		/// Runs one simulator step per scrollTimer tick. After optional setup it handles the blink
		/// and pause counters and fetches and places the next glyph once the current cell has
		/// scrolled through. It then applies one animation step, in this order of precedence:
		/// vertical, shoot-in, fade, star, wipe or plain scroll.
		/// </summary>
		private void TI_scroll_Tick(object sender, System.EventArgs e) {
			// Exchange returns the old value, so a tick that arrives while the previous one is
			// still running returns at once; the flag is released at the end of the method.
			if (Interlocked.Exchange(ref TI_scroll_Tick_lock, 1) == 1) {
				return;
			}


			// Setup after Start creates a device context for PB_anzeige and one compatible memory
			// DC per bitmap. GetHbitmap creates a new GDI bitmap from each managed Bitmap, so the
			// blits below draw into those GDI copies.
			if (grahpicInit) {
				if (anzeigeGraphic != null) {
					anzeigeGraphic.ReleaseHdc(anzeigeHdc);
					anzeigeGraphic.Dispose();
				}
				anzeigeGraphic = PB_anzeige.CreateGraphics();
				anzeigeHdc = anzeigeGraphic.GetHdc();
				memHdc = new IntPtr(CreateCompatibleDC(anzeigeHdc));
				SelectObject(memHdc, memBmp.GetHbitmap());
				ledBitmap = Properties.Resources.rot.GetHbitmap();
				ledHdc = new IntPtr(CreateCompatibleDC(anzeigeHdc));
				SelectObject(ledHdc, ledBitmap);
				blackHdc = new IntPtr(CreateCompatibleDC(anzeigeHdc));
				SelectObject(blackHdc, blackBmp.GetHbitmap());
				saveHdc = new IntPtr(CreateCompatibleDC(anzeigeHdc));
				SelectObject(saveHdc, saveBmp.GetHbitmap());

				// Star frames for both sides are prerendered on every start.
				for (int i = 0; i < Stern.sterne[0].GetLength(0); i++) {
					sternLeftHdc[i] = new IntPtr(CreateCompatibleDC(anzeigeHdc));
					SelectObject(sternLeftHdc[i], sternLeftBmp[i].GetHbitmap());
					initStern(sternLeftHdc[i], Stern.sterne[0][i], !linksbündig);
					sternRightHdc[i] = new IntPtr(CreateCompatibleDC(anzeigeHdc));
					SelectObject(sternRightHdc[i], sternRightBmp[i].GetHbitmap());
					initStern(sternRightHdc[i], Stern.sterne[0][i], linksbündig);
				}

				stop = false;
				blinkCount = 0;
				showDate = false;
				currentDateChar = 0;
				showTemp = false;
				currentTempChar = 0;
				showTime = false;
				currentTimeChar = 0;
				showGraph = false;
				centered = false;
				breit = false;
				grahpicInit = false;
				// colcount = 12 exceeds both the narrow limit 5 and the wide limit 11, so the
				// first tick fetches a glyph at once.
				colcount = fastSpeed;
				currentGraphic = 0;
				currentGraphicChar = 0;
				currentGraphicLength = 0;
				vertikal = false;
				pause = 0;
				einblenden = false;
				einschiessen = false;
				shot_count = 0;
				wischen = false;
				wischencount = 0;
				stern = false;
				sterncount = 0;
				sternloop = 0;
			}
			// Blink: at count 1 the current picture is saved and the display blacked out, and at
			// count 10 it is restored. After count 20 the blink ends, so the text is dark for nine
			// ticks and visible for eleven.
			if (blinkCount > 0) {
				// Blink ==
				if (blinkCount == 1) {
					// In der Mitte soll kein Bild übrig bleiben
					BitBlt(saveHdc, 0, 0, draw_width, draw_height, anzeigeHdc, 0, 0, SRCCOPY);
					BitBlt(anzeigeHdc, 0, 0, draw_width, draw_height, blackHdc, 0, 0, SRCCOPY);
				} else if (blinkCount == 10) {
					BitBlt(anzeigeHdc, 0, 0, draw_width, draw_height, saveHdc, 0, 0, SRCCOPY);
				}

				blinkCount++;
				if (blinkCount > blinkLenght) {
					blinkCount = 0;
					stop = false;
					colcount = fastSpeed;
				}
			}


			// Counts the pause down; at zero the animation resumes and the next tick fetches the
			// next glyph.
			if (pause > 0) {
				// Pause ==
				pause--;
				if (pause == 0) {
					stop = false;
					colcount = fastSpeed;
				}
			}


			// A narrow cell takes 6 steps of 7 px and a wide cell 12, so the next glyph is fetched
			// once colcount passes 5, or 11 in wide mode.
			if ((colcount > 5 && !breit) || colcount > 11) {
				// eine Spalte weitersetzen
				colcount = 0;
				rowcount = 0;
				// While a graphic is shown, its glyphs come from the graphic rather than the text.
				char nextch = '\0';
				if (!showGraph) {
					nextch = parseText();
				}
				skipScroll = false;
				// A centering request renders the whole line into memHdc at once. Outside vertical
				// mode the line is copied to the display right away, and skipMove keeps the next
				// moveOneChar from shifting it.
				if (centered) {
					// Text zentrieren ==
					drawCentered(true, anzeigeLength);
					if (!vertikal) {
						//Text bis zur Mitte scrollen
						BitBlt(anzeigeHdc, colcount * 7, 0, draw_width, draw_height, memHdc, 0, 0, SRCCOPY);
						skipScroll = true;
						colcount = fastSpeed;
						skipMove = true;
					}
				} else if (showGraph) {
					// Grafik einbinden ==
					moveOneChar('\0');
				} else if (nextch >= ' ') {
					// Reguläre Zeichen ==
					moveOneChar(nextch);
				}
			}
			// Skipped while a blink or pause holds the display, and in the tick where an effect
			// has just placed its final picture.
			if (!stop && !skipScroll) {
				// Animation ==

				if (vertikal) {
					// Text vertikal einscrollen ==
					rowcount++;
					// Each tick moves the display up one LED row (7 px) and copies the next row of
					// the centered line from memHdc into the bottom band at y = 56. After
					// numCharRows rows, the interval saved in currentTimerSpeed is restored.
					if (rowcount > numCharRows) {
						vertikal = false;
						colcount = fastSpeed;
						scrollTimer.Interval = currentTimerSpeed;
					}
					BitBlt(anzeigeHdc, 0, 0, draw_width, 55, anzeigeHdc, 0, 7, SRCCOPY);
					BitBlt(anzeigeHdc, 0, 56, draw_width, draw_height, memHdc, 0, (rowcount - 1) * 7, SRCCOPY);
				} else if (einschiessen) {
					// Text einschiessen ==
					if (shot_count == 0) {
						// On the first step the display is blacked out and the line is rendered
						// without the centering shift.
						BitBlt(anzeigeHdc, 0, 0, 672, draw_height, blackHdc, 0, 0, SRCCOPY);
						centered = true;
						drawCentered(false, anzeigeLength);
					}

					// Each tick copies one 42 px cell, taken 7 px further right in memHdc, the
					// same offset drawCentered uses when it centers. After 16 ticks all cells are
					// shown and the effect ends.
					int hpos = shot_count * numCharCols * 7;
					BitBlt(anzeigeHdc, hpos, 0, 42, draw_height, memHdc, hpos + 7, 0, SRCCOPY);
					shot_count++;
					if (shot_count >= anzeigeLength) {
						shot_count = 0;
						einschiessen = false;
						skipScroll = true;
						colcount = fastSpeed;
						skipMove = true;
					}

				} else if (einblenden || überblenden) {
					// Text einblenden ==
					if (blendencount == 0) {
						// einblenden starts from black, while überblenden reveals the new line
						// over the old picture. Each tick copies one 7 × 7 LED per cell from
						// memHdc, and the effect ends after 16 × 3 = 48 ticks.
						if (einblenden) {
							BitBlt(anzeigeHdc, 0, 0, draw_width, draw_height, blackHdc, 0, 0, SRCCOPY);
						}
						centered = true;
						drawCentered(centered, anzeigeLength);
						spaltenSchritt = 0;
						zeilenSchritt = 0;
					}
					for (int hpos = 0; hpos < anzeigeLength; hpos++) {

						// E.g. cell hpos 2 with both steps at 0: column offset
						// random_spalten_offset[2] = 0 gives x = (2 × 6 + 0) × 7 = 84, and row
						// offset random_zeilen_offset[2] = 3 gives y = 21.
						int hPos2 = (hpos * numCharCols + random_spalten_offset[(spaltenSchritt + hpos) % RANDOM_SPALTEN]) * 7;
						int vPos2 = random_zeilen_offset[(zeilenSchritt + hpos) % RANDOM_ZEILEN] * 7;

						BitBlt(anzeigeHdc, hPos2, vPos2, 7, 7, memHdc, hPos2, vPos2, SRCCOPY);
					}
					zeilenSchritt++;
					// zeilenSchritt runs through 8 values (0..RANDOM_ZEILEN) before spaltenSchritt
					// moves on. The modulo keeps both table indexes in range.
					if (zeilenSchritt > RANDOM_ZEILEN) {
						zeilenSchritt = 0;
						spaltenSchritt++;
					}
					blendencount++;

					if (blendencount >= anzeigeLength * 3) {
						spaltenSchritt = 0;
						zeilenSchritt = 0;
						blendencount = 0;
						einblenden = false;
						überblenden = false;
						skipScroll = true;
						colcount = fastSpeed;
						skipMove = true;
					}
				} else if (stern) {
					// Stern einschiessen ==
					if ((sterncount == 0) && (sternloop == 0)) {
						centered = true;
						// Text is centered in the cells left between two stars.
						// 2 * width / numCharCols evaluates as (2 * width) / numCharCols, so a
						// 6-column star leaves 16 - 2 = 14 cells.
						drawCentered(centered, anzeigeLength - 2 * Stern.sterne[0][0].GetLength(0) / numCharCols);
					}
					// Each tick redraws the middle from memHdc and puts the current star frame at
					// both edges, the right one mirrored.
					BitBlt(anzeigeHdc, Stern.sterne[0][sterncount].GetLength(0) * 7, 0, draw_width - 2 * Stern.sterne[0][sterncount].GetLength(0) * 7, draw_height, memHdc, Stern.sterne[0][sterncount].GetLength(0) * 7, 0, SRCCOPY);
					BitBlt(anzeigeHdc, 0, 0, Stern.sterne[0][sterncount].GetLength(0) * 7, draw_height, sternLeftHdc[sterncount], 0, 0, SRCCOPY);
					BitBlt(anzeigeHdc, draw_width - Stern.sterne[0][sterncount].GetLength(0) * 7, 0, Stern.sterne[0][sterncount].GetLength(0) * 7, draw_height, sternRightHdc[sterncount], 0, 0, SRCCOPY);
					sterncount++;
					if (sterncount >= Stern.sterne[0].GetLength(0)) {
						sterncount = 0;
						sternloop++;
						// After all frames have played sterncountrepeat ×
						// Stern.sterne.GetLength(0) times, the star areas are blacked out and a
						// pause of 13 ticks follows.
						if (sternloop >= sterncountrepeat * Stern.sterne.GetLength(0)) {
							sternloop = 0;
							sterncount = 0;
							stern = false;
							pause = 13;
							skipScroll = true;
							colcount = fastSpeed;
							skipMove = true;
							// Bild leer setzen
							BitBlt(anzeigeHdc, 0, 0, Stern.sterne[0][sterncount].GetLength(0) * 7, draw_height, blackHdc, 0, 0, SRCCOPY);
							BitBlt(anzeigeHdc, draw_width - Stern.sterne[0][sterncount].GetLength(0) * 7, 0, Stern.sterne[0][sterncount].GetLength(0) * 7, draw_height, blackHdc, 0, 0, SRCCOPY);
						}
					}
				} else if (wischen) {
					// Wischen
					int centerpos = (666 / 7) / 2;
					// centerpos = (666 / 7) / 2 = 95 / 2 = 47 in integer division. Each tick
					// blacks one 7 px column from the left and the mirrored column from the right
					// until the two meet near the middle.
					if (wischencount <= centerpos) {
						// Linkes obere Ecke zeichnen
						BitBlt(anzeigeHdc, wischencount * 7, 0, 7, draw_height, blackHdc, 0, 0, SRCCOPY);
					}
					if (wischencount <= centerpos) {
						// Rechte obere Ecke zeichnen
						BitBlt(anzeigeHdc, draw_width - wischencount * 7, 0, 7, draw_height, blackHdc, 0, 0, SRCCOPY);
					}
					if (wischencount < centerpos) {
						wischencount++;
					} else {
						wischen = false;
						wischencount = 0;
						skipScroll = true;
						colcount = fastSpeed;
						skipMove = true;
						// memBmp, damit dort das Ende der Scrolliung nicht vorkommt
						BitBlt(memHdc, 0, 0, 672, draw_height, blackHdc, 0, 0, SRCCOPY);
					}
				} else {
					// normaler Scroll ==
					colcount++;
					// The window slides over memHdc: colcount 1..6 shows from x = 14..49. Then
					// moveOneChar shifts memHdc left by 42 px, and the next step shows from x =
					// 14, one 7 px step past the old x = 49 − 42 = 7.
					BitBlt(anzeigeHdc, 0, 0, draw_width, draw_height, memHdc, (colcount + 1) * 7, 0, SRCCOPY);

				}
			}
			// Releases the guard so the next tick can run.
			TI_scroll_Tick_lock = 0;
		}

		/// <summary>
		/// Reads characters through nextChar until one counts as handled: a printable character, an
		/// effect tag or a usable graphic. Speed, width, date, time and temperature tags only
		/// change state and reading goes on, so they never reach the display themselves.
		/// </summary>
		private char parseText() {
			Boolean currentCharhandled = false;
			char currentCh = ' ';
			while (currentCharhandled == false) {
				currentCh = nextChar();
				switch (currentCh) {
					case Control.TEXTSTEUERSCHRIFT_BLINKEN:
						// While a line is being centered, an effect tag ends centering and steps
						// currentChar back, so the tag is read again on the next fetch, outside
						// drawCentered. The other effect tags below repeat this pattern.
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							// Text blinken ==
							stop = true;
							blinkCount++;
						}
						currentCharhandled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_EINBLENDEN:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							// Text einblenden ==
							einblenden = true;
							skipMove = true;
						}
						currentCharhandled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_GRAFIK:
						// The char after the tag is the 1-based graphic number, read with nextChar()
						// like the PAUSE parameter. A number outside Grafik.grafiken, or a graphic of
						// more than currentGraphicMAXLength glyphs, leaves the tag unhandled, and
						// reading goes on.
						currentGraphic = nextChar();
						if (currentGraphic > 0 && currentGraphic <= Grafik.grafiken.GetLength(0)) {
							currentGraphicLength = Grafik.grafiken[currentGraphic - 1].GetLength(0);
							if (currentGraphicLength > 0 && currentGraphicLength <= currentGraphicMAXLength) {
								// Grafik einbinden ==
								currentGraphicChar = 0;
								showGraph = true;
								currentCharhandled = true;
							}
						}
						break;
					case Control.TEXTSTEUERSCHRIFT_STERN:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							// Stern einschiessen ==
							sterncount = 0;
							sternloop = 0;
							stern = true;
							skipMove = true;
						}
						currentCharhandled = true;
						break;
					// Speed tags change only the interval; the loop reads on.
					case Control.TEXTSTEUERSCHRIFT_LANGSAM:
						scrollTimer.Interval = slowSpeed;
						scrollTimer.Enabled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_EINSCHIESSEN:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							// Text einschiessen ==
							shot_count = 0;
							einschiessen = true;
							skipMove = true;
						}
						currentCharhandled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_SCHNELL:
						scrollTimer.Interval = fastSpeed;
						scrollTimer.Enabled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_TEMPERATUR: {
							// The simulator shows a fixed value: 29 formats as " 29°C", which
							// nextChar then emits one character at a time before the text
							// continues.
							tempString = String.Format(" {0:#.##}°C", 29);

							currentTempChar = 0;
							showTemp = true;
						}
						break;
					case Control.TEXTSTEUERSCHRIFT_UEBERBLENDEN:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							// Text überblenden ==
							überblenden = true;
							skipMove = true;
						}
						currentCharhandled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_WISCHEN:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							// Wischen
							wischen = true;
							skipMove = true;
						}
						currentCharhandled = true;
						break;
					// Leaving wide mode sets switchSmall, so the next shift still moves by a wide
					// cell.
					case Control.TEXTSTEUERSCHRIFT_NORMAL:
						if (breit) {
							switchSmall = true;
						}
						breit = false;
						break;
					case Control.TEXTSTEUERSCHRIFT_DATUM: {
							DateTime dt = DateTime.Now;
							dateString = dt.ToString("dd.MM.yyyy");
							// Keeps the first 6 characters plus the two at index 8, so dd.MM.yyyy
							// becomes dd.MM.yy.
							dateString = dateString.Substring(0, 6) + dateString.Substring(8, 2);
							currentDateChar = 0;
							showDate = true;
						}
						break;
					case Control.TEXTSTEUERSCHRIFT_PAUSE:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							stop = true;
							pause = pauseLength;
							// The character after the tag holds the number of pause units, e.g. 3
							// gives 3 × 20 = 60 ticks. At the end of the text the default of one
							// unit remains.
							if (currentChar < currentText.Length) {
								pause = nextChar() * pauseLength;
							}
						}
						currentCharhandled = true;
						break;
					// A second ZENTRIEREN during centering ends the centered line, and the tag is
					// read again.
					case Control.TEXTSTEUERSCHRIFT_ZENTRIEREN:
						// Zentrieren ==
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							centered = true;
						}
						currentCharhandled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_UHRZEIT:
						// ToShortTimeString follows the current culture, e.g. "14:05".
						timeString = DateTime.Now.ToShortTimeString();
						currentTimeChar = 0;
						showTime = true;
						break;
					// Vertical mode also centers the line. The current interval is saved in
					// currentTimerSpeed, and each row step then takes fastSpeed × 5 = 60 ms.
					case Control.TEXTSTEUERSCHRIFT_VERTIKAL:
						if (centered) {
							centered = false;
							currentChar--;
						} else {
							centered = true;
							vertikal = true;
							skipMove = true;
							currentTimerSpeed = scrollTimer.Interval;
							scrollTimer.Interval = fastSpeed * 5;
						}
						currentCharhandled = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_BREIT:
						// switchWide is set only when moving from narrow to wide with no pending
						// switch back.
						if (!breit && !switchSmall) {
							switchWide = true;
						}
						breit = true;
						break;
					case Control.TEXTSTEUERSCHRIFT_UNBEKANNT:
						break;
					default:
						// Other characters below space are skipped and reading goes on.
						if (currentCh >= ' ') {
							currentCharhandled = true;
						}
						break;
				}
			}
			return currentCh;
		}

		/// <summary>
		/// Renders glyphs into memHdc from cell 0 through parseText until centered turns false.
		/// That happens when the line fills maxLength cells (two per wide glyph), a graphic does
		/// not fit, or an effect tag or the end of the text ends centering. With centering set, the
		/// result is then shifted right by half the free width.
		/// </summary>
		private void drawCentered(Boolean centering, int maxLength) {
			int i = 0, h;

			// Clears the whole 833 px strip so no remains of the scrolled text stay beside the
			// line.
			BitBlt(memHdc, 0, 0, 833, draw_height, blackHdc, 0, 0, SRCCOPY);
			while (centered == true) {
				char nextch = parseText();
				if (showGraph) {
					if (currentGraphic > 0 && currentGraphic <= Grafik.grafiken.GetLength(0)) {
						// A graphic is drawn only if all its glyphs fit in the remaining cells,
						// counting twice as many in wide mode; otherwise the line ends here.
						if (currentGraphicLength + i <= maxLength && !breit
							|| currentGraphicLength * 2 + i <= maxLength && breit) {
							// Grafik einbinden ==
							while (currentGraphicChar < currentGraphicLength && currentGraphicChar < currentGraphicMAXLength) {
								drawChar(memHdc, Grafik.grafiken[currentGraphic - 1][currentGraphicChar], i * numCharCols * 7);

								currentGraphicChar++;
								if (currentGraphicChar <= currentGraphicLength && currentGraphicChar <= currentGraphicMAXLength) {
									if (breit) {
										i = i + 2;
									} else {
										i++;
									}
									if (i >= maxLength)
										centered = false;
								}
							}
						} else {
							centered = false;
						}
						showGraph = false;
					} else {
						showGraph = false;
					}
				} else if (nextch >= ' ') {
					drawChar(memHdc, FontsTable.zeichenSpalten(nextch, isoFont), i * numCharCols * 7);
					if (breit) {
						i = i + 2;
					} else {
						i++;
					}
					if (i >= maxLength) {
						centered = false;
					}
				}
			}
			if (centering) {
				// E.g. with 10 cells used: h = (16 − 10) × 42 / 2 = 126 px.
				h = anzeigeLength - i;
				h = h * numCharCols * 7;
				h = h / 2;

				BitBlt(saveHdc, 0, 0, 672, draw_height, memHdc, 0, 0, SRCCOPY);
				BitBlt(memHdc, 0, 0, draw_width, draw_height, blackHdc, 0, 0, SRCCOPY);

				// The copy is taken from x = 7, the same 7 px offset the plain scroll and
				// einschiessen use when reading memHdc.
				BitBlt(memHdc, h, 0, draw_width, draw_height, saveHdc, 7, 0, SRCCOPY);
			}
		}

		/// <summary>
		/// Prepares the strip for the next glyph. Unless skipMove is set, memHdc is shifted left by
		/// one cell; the glyph is then drawn at x = 665, just past the visible edge, from where the
		/// scroll moves it in.
		/// </summary>
		private void moveOneChar(char nextCh) {
			if (!skipMove) {
				// The shift is 42 px while narrow or right after switching to wide, since the
				// glyph already in place is narrow. It is 84 px while wide or right after
				// switching back, e.g. the first narrow glyph after a wide one shifts by 84.
				if (!breit && !switchSmall || switchWide) {
					BitBlt(memHdc, 0, 0, 833 - 2 * numCharCols * 7, draw_height, memHdc, numCharCols * 7, 0, SRCCOPY);
				} else {
					BitBlt(memHdc, 0, 0, 833, draw_height, memHdc, 2 * numCharCols * 7, 0, SRCCOPY);
				}
				switchSmall = false;
				switchWide = false;
			} else {
				skipMove = false;
			}
			if (showGraph) {
				if (currentGraphic > 0 && currentGraphic <= Grafik.grafiken.GetLength(0)) {
					if (currentGraphicChar < currentGraphicLength) {
						// A graphic contributes one glyph per fetch, and showGraph ends after its
						// last glyph.
						drawChar(memHdc, Grafik.grafiken[currentGraphic - 1][currentGraphicChar], draw_width);
						currentGraphicChar++;
						if (currentGraphicChar >= currentGraphicLength) {
							showGraph = false;
						}
					}
				}
			} else {
				drawChar(memHdc, FontsTable.zeichenSpalten(nextCh, isoFont), draw_width);
			}
		}

		// nextChar() ist asynchron zur Anzeige, die controls können daher nicht verwendet werden
		private char nextChar() {
			// Sources in priority order: graphic counter, date string, time string, temperature
			// string, main text. In the graphic case nothing is copied and '\0' is returned.
			char[] nextChar = new char[1];
			if (showGraph) {
				currentGraphicChar++;
				if (currentGraphicChar >= currentGraphicLength || currentGraphicLength >= currentGraphicMAXLength) {
					showGraph = false;
				}
			} else if (showDate) {
				// Inserted strings come back one character per call; at their end, centering ends
				// if the main text has just wrapped to its start.
				dateString.CopyTo(currentDateChar, nextChar, 0, 1);
				if (currentDateChar < dateString.Length - 1) {
					currentDateChar++;
				} else {
					currentDateChar = 0;
					showDate = false;
					if (currentChar == 0 && centered) {
						centered = false;
					}
				}
			} else if (showTime) {
				timeString.CopyTo(currentTimeChar, nextChar, 0, 1);
				if (currentTimeChar < timeString.Length - 1) {
					currentTimeChar++;
				} else {
					currentTimeChar = 0;
					showTime = false;
					if (currentChar == 0 && centered) {
						centered = false;
					}
				}
			} else if (showTemp) {
				tempString.CopyTo(currentTempChar, nextChar, 0, 1);
				if (currentTempChar < tempString.Length - 1) {
					currentTempChar++;
				} else {
					currentTempChar = 0;
					showTemp = false;
					if (currentChar == 0 && centered) {
						centered = false;
					}
				}
			} else {
				currentText.CopyTo(currentChar, nextChar, 0, 1);
				// At the start of each pass through the text, wide mode is dropped unless the text
				// begins with BREIT, and the speed returns to fast.
				if (currentChar == 0) {
					if (nextChar[0] != Control.TEXTSTEUERSCHRIFT_BREIT && breit) {
						switchSmall = true;
						breit = false;
					}

					try {
						scrollTimer.Interval = fastSpeed;
					} catch (Exception) {
					}
				}
				// At the last character currentChar wraps to 0, so the text repeats. Centering
				// ends there unless that last character is a time, date or temperature tag whose
				// string is still to be emitted.
				if (currentChar < currentText.Length - 1) {
					currentChar++;
				} else {
					if (nextChar[0] != Control.TEXTSTEUERSCHRIFT_UHRZEIT
						&& nextChar[0] != Control.TEXTSTEUERSCHRIFT_DATUM
						&& nextChar[0] != Control.TEXTSTEUERSCHRIFT_TEMPERATUR) {
						centered = false;
					}
					currentChar = 0;
				}
			}
			return nextChar[0];
		}

		/// <summary>
		/// Keeps the selected row in step with the grid for simulation, display and editing.
		/// </summary>
		private void DG_speicher_RowEnter(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e) {
			enableStart(e.RowIndex);
		}

		/// <summary>
		/// Enables Start for a non-empty text. For an empty or null text it disables Start only
		/// while the button still reads Start, so a running simulation can always be stopped.
		/// </summary>
		private void enableStart(int rowIndex) {
			rowIndexDisplayTextEdited = rowIndex;
			if (DG_speicher.Rows[rowIndex].Cells["SpeicherText"].FormattedValue == null) {
				if (!BT_start.Text.StartsWith("Stop")) {
					BT_start.Enabled = false;
				}
				return;
			}
			if ((String)DG_speicher.Rows[rowIndex].Cells["SpeicherText"].FormattedValue != "") {
				BT_start.Enabled = true;
			} else {
				if (!BT_start.Text.StartsWith("Stop")) {
					BT_start.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Turns control characters back into &lt;TAG&gt; markup for the grid, the inverse of
		/// parseToString. Characters below space that are not tags are dropped, and so is a
		/// parameter tag at the very end that lacks its parameter.
		/// </summary>
		protected String parseToTextBox(String text) {
			String retString = "";
			for (int i = 0; i < text.Length; i++) {
				char ch = text[i];
				switch (ch) {
					case Control.TEXTSTEUERSCHRIFT_BLINKEN:
						retString += "<BLINKEN>";
						break;
					case Control.TEXTSTEUERSCHRIFT_EINBLENDEN:
						retString += "<EINBLENDEN>";
						break;
					case Control.TEXTSTEUERSCHRIFT_GRAFIK:
						int idx1 = i + 1;
						if (idx1 < text.Length) {
							retString += "<GRAFIK";
							// Stored graphic numbers are 1-based and shown 0-based: code 1 becomes
							// <GRAFIK0>.
							byte b = Convert.ToByte(text[idx1]);
							if (b > 0)
								b--;
							retString += b;
							retString += ">";
							i++;
						}
						break;
					case Control.TEXTSTEUERSCHRIFT_STERN:
						retString += "<STERN>";
						break;
					case Control.TEXTSTEUERSCHRIFT_LANGSAM:
						retString += "<LANGSAM>";
						break;
					case Control.TEXTSTEUERSCHRIFT_EINSCHIESSEN:
						retString += "<EINSCHIESSEN>";
						break;
					case Control.TEXTSTEUERSCHRIFT_SCHNELL:
						retString += "<SCHNELL>";
						break;
					case Control.TEXTSTEUERSCHRIFT_TEMPERATUR:
						retString += "<TEMPERATUR>";
						break;
					case Control.TEXTSTEUERSCHRIFT_TEMPFESTKOMMASTELLEN:
						int idx2 = i + 1;
						if (idx2 < text.Length) {
							retString += "<TEMPERATUR";
							if (text[idx2] == '1') {
								retString += ">";
							} else {
								retString += Convert.ToByte(text[idx2]);
								retString += ">";
							}
							i++;
						}
						break;
					case Control.TEXTSTEUERSCHRIFT_UEBERBLENDEN:
						retString += "<ÜBERBLENDEN>";
						break;
					case Control.TEXTSTEUERSCHRIFT_WISCHEN:
						retString += "<WISCHEN>";
						break;
					case Control.TEXTSTEUERSCHRIFT_NORMAL:
						retString += "<NORMAL>";
						break;
					case Control.TEXTSTEUERSCHRIFT_DATUM:
						retString += "<DATUM>";
						break;
					// The parameter is shown as its character code, e.g. code 5 gives <PAUSE5>.
					case Control.TEXTSTEUERSCHRIFT_PAUSE:
						int idx3 = i + 1;
						if (idx3 < text.Length) {
							retString += "<PAUSE";
							retString += Convert.ToByte(text[idx3]);
							retString += ">";
							i++;
						}
						break;
					case Control.TEXTSTEUERSCHRIFT_ZENTRIEREN:
						retString += "<ZENTRIERT>";
						break;
					case Control.TEXTSTEUERSCHRIFT_UHRZEIT:
						retString += "<ZEIT>";
						break;
					case Control.TEXTSTEUERSCHRIFT_VERTIKAL:
						retString += "<VERTIKAL>";
						break;
					case Control.TEXTSTEUERSCHRIFT_BREIT:
						retString += "<BREIT>";
						break;
					default:
						if (ch >= ' ') {
							retString += ch;
						}
						break;
				}
			}
			return retString;
		}

		/// <summary>
		/// Scans the text from the left. A known tag at the current position becomes one control
		/// character, and anything else is copied one character at a time. &lt;TEMPERATUR&gt; is
		/// tested before the prefix &lt;TEMPERATUR, so the plain tag is not taken for the parameter
		/// form.
		/// </summary>
		protected String parseToString(String text) {
			String retString = "";
			if (text.Length > 0) {
				String restString = text;
				do {
					if (restString.StartsWith(Control.TEXTSTEUERSCHRIFT_EUROZEICHEN_STR)) {
						retString += Control.TEXTSTEUERSCHRIFT_EUROZEICHEN;
						restString = restString.Substring(1);
					} else if (restString.StartsWith("<WISCHEN>")) {
						retString += Control.TEXTSTEUERSCHRIFT_WISCHEN;
						restString = restString.Substring(9);
					} else if (restString.StartsWith("<BLINKEN>")) {
						retString += Control.TEXTSTEUERSCHRIFT_BLINKEN;
						restString = restString.Substring(9);
					} else if (restString.StartsWith("<EINBLENDEN>")) {
						retString += Control.TEXTSTEUERSCHRIFT_EINBLENDEN;
						restString = restString.Substring(12);
					} else if (restString.StartsWith("<GRAFIK")) {
						int tagLength = 7;
						String temp = restString.Substring(7);
						int leftLspitzIndex = temp.IndexOf('<');
						int rightLspitzIndex = temp.IndexOf('>');
						int zahl = 0;
						Boolean notHandled = false;
						// Without a '>' the prefix is copied as plain text. A '<' before the '>'
						// copies the text up to that '<', which is then read as a new tag.
						if (rightLspitzIndex < 0) {
							notHandled = true;
							retString += restString.Substring(0, tagLength);
							restString = restString.Substring(tagLength);
						}
						if (leftLspitzIndex < rightLspitzIndex && leftLspitzIndex > 0) {
							notHandled = true;
							retString += restString.Substring(0, tagLength + leftLspitzIndex);
							restString = restString.Substring(tagLength + leftLspitzIndex);
						}
						if (!notHandled) {
							// rightLspitzIndex 0 means an empty number, e.g. "<GRAFIK>". The else
							// branch below copies 7 + 0 + 1 = 8 characters, the whole tag, as
							// text.
							if (rightLspitzIndex > 0) {
								String substr = temp.Substring(0, rightLspitzIndex);
								try {
									zahl = Convert.ToInt32(substr);
									tagLength = tagLength + substr.Length;
									// Numbers of 256 or more are copied as text: for "<GRAFIK300>"
									// tagLength is 10, and 11 characters, the whole tag, are
									// copied.
									if (zahl >= 256) {
										notHandled = true;
										int indexBis = tagLength + 1;
										if (indexBis > restString.Length) {
											retString += restString.Substring(0, restString.Length);
										} else {
											retString += restString.Substring(0, tagLength + 1);
										}
										restString = restString.Substring(tagLength + 1);
									}
								} catch (FormatException) {
									notHandled = true;
									int indexBis = tagLength + rightLspitzIndex + 1;
									if (indexBis > restString.Length) {
										retString += restString.Substring(0, restString.Length);
									} else {
										retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
									}
									restString = restString.Substring(tagLength + rightLspitzIndex + 1);
								} catch (Exception e) {
									e.ToString();
									notHandled = true;
								}
							} else {
								notHandled = true;
								int indexBis = tagLength + rightLspitzIndex + 1;
								if (indexBis > restString.Length) {
									retString += restString.Substring(0, restString.Length);
								} else {
									retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
								}
								restString = restString.Substring(tagLength + rightLspitzIndex + 1);
							}
						}
						if (!notHandled) {
							retString += Control.TEXTSTEUERSCHRIFT_GRAFIK;
							// The entered number is 0-based, so <GRAFIK0> is stored as 1; the
							// result is clamped to 1..10.
							zahl++;
							// ==1 ist Standard Grafik;
							if (zahl < 1) {
								zahl = 1;
							}
							if (zahl > 10) {
								zahl = 10;
							}
							retString += Convert.ToChar(zahl);
							tagLength++;
							restString = restString.Substring(tagLength);
						}
					} else if (restString.StartsWith("<STERN>")) {
						retString += Control.TEXTSTEUERSCHRIFT_STERN;
						restString = restString.Substring(7);
					} else if (restString.StartsWith("<LANGSAM>")) {
						retString += Control.TEXTSTEUERSCHRIFT_LANGSAM;
						restString = restString.Substring(9);
					} else if (restString.StartsWith("<EINSCHIESSEN>")) {
						retString += Control.TEXTSTEUERSCHRIFT_EINSCHIESSEN;
						restString = restString.Substring(14);
					} else if (restString.StartsWith("<SCHNELL>")) {
						retString += Control.TEXTSTEUERSCHRIFT_SCHNELL;
						restString = restString.Substring(9);
					} else if (restString.StartsWith("<TEMPERATUR>")) {
						retString += Control.TEXTSTEUERSCHRIFT_TEMPERATUR;
						restString = restString.Substring(12);
					} else if (restString.StartsWith("<TEMPERATUR")) {
						int tagLength = 11;
						String temp = restString.Substring(11);
						int leftLspitzIndex = temp.IndexOf('<');
						int rightLspitzIndex = temp.IndexOf('>');
						int zahl = 0;
						Boolean notHandled = false;
						if (rightLspitzIndex < 0) {
							notHandled = true;
							retString += restString.Substring(0, tagLength);
							restString = restString.Substring(tagLength);
						}
						if (leftLspitzIndex < rightLspitzIndex && leftLspitzIndex > 0) {
							notHandled = true;
							retString += restString.Substring(0, tagLength + leftLspitzIndex);
							restString = restString.Substring(tagLength + leftLspitzIndex);
						}
						if (!notHandled) {
							if (rightLspitzIndex > 0) {
								String substr = temp.Substring(0, rightLspitzIndex);
								try {
									zahl = Convert.ToInt32(substr);
									tagLength = tagLength + substr.Length;
									if (zahl > 8) {
										notHandled = true;
										int indexBis = tagLength + rightLspitzIndex + 1;
										if (indexBis > restString.Length) {
											retString += restString.Substring(0, restString.Length);
											restString = restString.Substring(restString.Length);
										} else {
											retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
											restString = restString.Substring(tagLength + rightLspitzIndex + 1);
										}
									}
								} catch (FormatException) {
									notHandled = true;
									int indexBis = tagLength + rightLspitzIndex + 1;
									if (indexBis > restString.Length) {
										retString += restString.Substring(0, restString.Length);
									} else {
										retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
									}
									restString = restString.Substring(tagLength + rightLspitzIndex + 1);
								} catch (Exception e) {
									e.ToString();
									notHandled = true;
								}
							} else {
								notHandled = true;
								int indexBis = tagLength + rightLspitzIndex + 1;
								if (indexBis > restString.Length) {
									retString += restString.Substring(0, restString.Length);
								} else {
									retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
								}
								restString = restString.Substring(tagLength + rightLspitzIndex + 1);
							}
						}
						if (!notHandled) {
							retString += Control.TEXTSTEUERSCHRIFT_TEMPFESTKOMMASTELLEN;
							if (zahl < 1) {
								zahl = 1;
							}
							if (zahl > 8) {
								zahl = 8;
							}
							retString += Convert.ToChar(zahl);
							tagLength++;
							restString = restString.Substring(tagLength);
						}
					} else if (restString.StartsWith("<ÜBERBLENDEN>")) {
						retString += Control.TEXTSTEUERSCHRIFT_UEBERBLENDEN;
						restString = restString.Substring(13);
					} else if (restString.StartsWith("<NORMAL>")) {
						retString += Control.TEXTSTEUERSCHRIFT_NORMAL;
						restString = restString.Substring(8);
					} else if (restString.StartsWith("<DATUM>")) {
						retString += Control.TEXTSTEUERSCHRIFT_DATUM;
						restString = restString.Substring(7);
					} else if (restString.StartsWith("<PAUSE")) {
						// Follows the same scheme as GRAFIK with a prefix length of 6. The stored
						// count is clamped to 1..30, so "<PAUSE0>" stores 1 and "<PAUSE99>" stores
						// 30.
						int tagLength = 6;
						String temp = restString.Substring(6);
						int leftLspitzIndex = temp.IndexOf('<');
						int rightLspitzIndex = temp.IndexOf('>');
						int zahl = 0;
						Boolean notHandled = false;
						if (rightLspitzIndex < 0) {
							notHandled = true;
							retString += restString.Substring(0, tagLength);
							restString = restString.Substring(tagLength);
						}
						if (leftLspitzIndex < rightLspitzIndex && leftLspitzIndex > 0) {
							notHandled = true;
							retString += restString.Substring(0, tagLength + leftLspitzIndex);
							restString = restString.Substring(tagLength + leftLspitzIndex);
						}
						if (!notHandled) {
							if (rightLspitzIndex > 0) {
								String substr = temp.Substring(0, rightLspitzIndex);
								try {
									zahl = Convert.ToInt32(substr);
									tagLength = tagLength + substr.Length;
									if (zahl >= 256) {
										notHandled = true;
										int indexBis = tagLength + 1;
										if (indexBis > restString.Length) {
											retString += restString.Substring(0, restString.Length);
										} else {
											retString += restString.Substring(0, tagLength + 1);
										}
										restString = restString.Substring(tagLength + 1);
									}
								} catch (FormatException) {
									notHandled = true;
									int indexBis = tagLength + rightLspitzIndex + 1;
									if (indexBis > restString.Length) {
										retString += restString.Substring(0, restString.Length);
									} else {
										retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
									}
									restString = restString.Substring(tagLength + rightLspitzIndex + 1);
								} catch (Exception e) {
									e.ToString();
									notHandled = true;
								}
							} else {
								notHandled = true;
								int indexBis = tagLength + rightLspitzIndex + 1;
								if (indexBis > restString.Length) {
									retString += restString.Substring(0, restString.Length);
								} else {
									retString += restString.Substring(0, tagLength + rightLspitzIndex + 1);
								}
								restString = restString.Substring(tagLength + rightLspitzIndex + 1);
							}
						}
						if (!notHandled) {
							retString += Control.TEXTSTEUERSCHRIFT_PAUSE;
							if (zahl < 1) {
								zahl = 1;
							}
							if (zahl > 30) {
								zahl = 30;
							}
							retString += Convert.ToChar(zahl);
							tagLength++;
							restString = restString.Substring(tagLength);
						}
					} else if (restString.StartsWith("<ZENTRIERT>")) {
						retString += Control.TEXTSTEUERSCHRIFT_ZENTRIEREN;
						restString = restString.Substring(11);
					} else if (restString.StartsWith("<ZEIT>")) {
						retString += Control.TEXTSTEUERSCHRIFT_UHRZEIT;
						restString = restString.Substring(6);
					} else if (restString.StartsWith("<VERTIKAL>")) {
						retString += Control.TEXTSTEUERSCHRIFT_VERTIKAL;
						restString = restString.Substring(10);
					} else if (restString.StartsWith("<BREIT>")) {
						retString += Control.TEXTSTEUERSCHRIFT_BREIT;
						restString = restString.Substring(7);
					} else {
						// Any other character, including a '<' that starts no known tag, is copied
						// unchanged.
						retString += restString.Substring(0, 1);
						restString = restString.Substring(1);
					}
				} while (restString.Length > 0);
			}
			return retString;
		}

		/// <summary>
		/// Every grid data error is reported with the same length message.
		/// </summary>
		private void DG_speicher_DataError(System.Object sender, DataGridViewDataErrorEventArgs e) {
			nachricht("Datenfehler. Die Länge der Speichertexte darf maximal 32000 Zeichen betragen\n\r", "Fehler 06");
			return;
		}

		private void BT_senden_Click(System.Object sender, System.EventArgs e) {
			//Senden
			splitContainer1.Enabled = false;
			// The menu and the main area stay disabled during the confirmation and the transfer,
			// and are enabled again on every path.
			menuStrip1.Enabled = false;

			DialogResult result = MessageBox.Show("Sind Sie sicher?",
				"Daten senden?", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (result != DialogResult.Yes) {
				splitContainer1.Enabled = true;
				menuStrip1.Enabled = true;
				return;
			}

			Cursor = Cursors.WaitCursor;
			if (!connect(false)) {
				splitContainer1.Enabled = true;
				menuStrip1.Enabled = true;
				Cursor = Cursors.Default;
				return;
			}
			Cursor = Cursors.Default;
			SL_status.Visible = false;
			// "Y" is sent only after a complete upload.
			if (senden()) {
				sendComand("Y");
			}
			SP_lauflicht.Close();
			splitContainer1.Enabled = false;
			menuStrip1.Enabled = false;
			TSProgress.Value = 0;
			TSProgress.Visible = false;
			SL_status.Visible = true;
			splitContainer1.Enabled = true;
			menuStrip1.Enabled = true;
		}

		/// <summary>
		/// Uploads in this order: the list (for the progress total), a clear, each memory, then the
		/// events, with the device answering each step by a line. Any timeout or unexpected reply
		/// shows a numbered message and returns false, leaving the device with what was sent so
		/// far.
		/// </summary>
		private Boolean senden() {
			String resp = "";
			Byte[] nullb = new Byte[1];
			nullb[0] = 0;
			// The L list is read until a line starts with '#', a read times out or more than
			// maxFileEntries lines have arrived; only its length is used.
			sendComand("L");
			String lastResponse = "";
			Boolean scrolhalt = false;
			int maxspeicher = 0;
			while (scrolhalt == false) {
				try {
					lastResponse = SP_lauflicht.ReadLine();
				} catch (System.TimeoutException) {
					scrolhalt = true;
				}
				if (lastResponse.StartsWith("#")) {
					scrolhalt = true;
				} else {
					maxspeicher++;
					if (maxspeicher > maxFileEntries) {
						scrolhalt = true;
					}
				}
			}

			TSProgress.Value = 0;
			TSProgress.Minimum = 0;
			// One progress step per listed entry, per memory and per event.
			TSProgress.Maximum = maxspeicher + DS_jalmeRia.Tables["Speicher"].Rows.Count + DS_jalmeRia.Tables["Event"].Rows.Count;
			TSProgress.Step = 1;

			SL_status.Text = "";
			TSProgress.Visible = true;
			// "C" deletes the device memories; the device answers with lines of a single '*' while
			// busy and then DELETED.
			sendComand("C");

			do {
				try {
					resp = SP_lauflicht.ReadLine();
				} catch (System.TimeoutException) {
					nachricht("Löschen der Speicher fehlgeschlagen\n\r", "Fehler 40");
					return false;
				}
				TSProgress.PerformStep();
			} while (resp.StartsWith("*") && resp.Length == 1);

			if (!resp.StartsWith("DELETED")) {
				nachricht("Löschen der Speicher fehlgeschlagen\n\rAntwort: " + resp + "\r\n", "Fehler 41");
				return false;
			}
			maxspeicher = DS_jalmeRia.Tables["Speicher"].Rows.Count;
			for (int spCount = 0; spCount < maxspeicher; spCount++) {
				TSProgress.PerformStep();
				lastResponse = DS_jalmeRia.Tables["Speicher"].Rows[spCount]["SpeicherName"].ToString().ToLower();
				// Each memory is sent as "R" + lower-case name + ".med", and the device must
				// answer DATA before the text is written.
				sendComand("R" + lastResponse + fileExtension);
				try {
					resp = SP_lauflicht.ReadLine();
				} catch (System.TimeoutException) {
					nachricht("Senden des Speichers " + lastResponse + " fehlgeschlagen\n\r", "Fehler 11");
					return false;
				}
				if (!resp.StartsWith("DATA")) {
					nachricht("Senden des Speichers " + lastResponse + " fehlgeschlagen:\n\r" + resp, "Fehler 12");
					return false;
				}
				String speicherText = DS_jalmeRia.Tables["Speicher"].Rows[spCount]["SpeicherText"].ToString();
				speicherText = parseToString(speicherText);
				// The control characters from parseToString are below 0x20 and stay single bytes
				// in ISO-8859-1; characters outside Latin-1 are replaced by the encoding's
				// fallback.
				System.Text.Encoding utf16 = System.Text.Encoding.Unicode;
				System.Text.Encoding isoLatin = System.Text.Encoding.GetEncoding("iso-8859-1");

				Byte[] utfBytes = utf16.GetBytes(speicherText);
				Byte[] isoBytes = System.Text.Encoding.Convert(utf16, isoLatin, utfBytes);
				// The text is followed by the zero in ausgabe and then by the extra zero byte from
				// nullb, two zero bytes in total.
				Byte[] ausgabe = new Byte[isoBytes.Length + 1];
				isoBytes.CopyTo(ausgabe, 0);
				ausgabe[isoBytes.Length] = 0;
				try {
					SP_lauflicht.Write(ausgabe, 0, ausgabe.Length);
					SP_lauflicht.Write(nullb, 0, 1);        //Ende der Datei
				} catch (System.TimeoutException) {
					nachricht("Senden des Speicherinhaltes " + lastResponse + " fehlgeschlagen\n\r", "Fehler 13");
					return false;
				}
				try {
					resp = SP_lauflicht.ReadLine();
				} catch (System.TimeoutException) {
					nachricht("Senden des Speichers " + lastResponse + " fehlgeschlagen\n\r", "Fehler 14");
					return false;
				}
				if (!resp.StartsWith("LEN ")) {
					nachricht("Senden des Speichers " + lastResponse + " fehlgeschlagen\n\r", "Fehler 15");
					return false;
				}
				int len = 0;
				Int32.TryParse(resp.Substring(4), out len);
				// The device reports the received length as "LEN n". ISO-8859-1 uses one byte per
				// character, so n can be compared with the string length.
				if (len != speicherText.Length) {
					nachricht("Fehlerhafte Übertragung des Speichers" + lastResponse, "Fehler 16");
					return false;
				}
			}
			sendComand("X");    // Erste Event-Nummer 0
			try {
				resp = SP_lauflicht.ReadLine();
			} catch (System.TimeoutException) {
				nachricht("Zurücksetzen der Timer fehlgeschlagen\n\r", "Fehler 23");
				return false;
			}
			// The X command must be confirmed with EVENTS CLEAR before any event is added.
			if (!resp.StartsWith("EVENTS CLEAR")) {
				nachricht("Zurücksetzen der Timer nicht erfolgreich\n\r" + resp, "Fehler 24");
				return false;
			}
			int maxevent = DS_jalmeRia.Tables["Event"].Rows.Count;
			String tempString = "";
			int ts = 0;
			for (int evCount = 0; evCount < maxevent; evCount++) {
				TSProgress.PerformStep();
				// Each event is a 16-byte record: bytes 0..1 stay 0 here, 2 is the active flag, 3
				// the minute, 4 the hour, 5 a weekday code or day of month, 6 the month, 7 always
				// 255, and 8..15 the memory name. Empty fields are sent as 255.
				Byte[] eve = new Byte[16];
				if (DS_jalmeRia.Tables["Event"].Rows[evCount]["Aktiv"].ToString().Equals("True")) {
					eve[2] = 1;
				} else {
					eve[2] = 0;
				}
				tempString = DS_jalmeRia.Tables["Event"].Rows[evCount]["Minute"].ToString();
				if (tempString.Equals("")) {
					eve[3] = 255;
				} else {
					Int32.TryParse(tempString, out ts);
					eve[3] = Convert.ToByte(ts);
				}
				tempString = DS_jalmeRia.Tables["Event"].Rows[evCount]["Stunde"].ToString();
				if (tempString.Equals("")) {
					eve[4] = 255;
				} else {
					Int32.TryParse(tempString, out ts);
					eve[4] = Convert.ToByte(ts);
				}
				tempString = DS_jalmeRia.Tables["Event"].Rows[evCount]["WochenTag"].ToString();
				if (tempString.Equals("")) {
					eve[5] = 255;
				} else {

					// Weekdays are 0x80 plus 0 (Montag) to 6 (Sonntag); Mo-Fr is 0xA0, Sa-So 0xC0
					// and an unknown name 0xFF.
					switch (tempString) {
						case "Montag":
							eve[5] = 0x80 + 0x0;
							break;
						case "Dienstag":
							eve[5] = 0x80 + 0x1;
							break;
						case "Mittwoch":
							eve[5] = 0x80 + 0x2;
							break;
						case "Donnerstag":
							eve[5] = 0x80 + 0x3;
							break;
						case "Freitag":
							eve[5] = 0x80 + 0x4;
							break;
						case "Samstag":
							eve[5] = 0x80 + 0x5;
							break;
						case "Sonntag":
							eve[5] = 0x80 + 0x6;
							break;
						case "Mo-Fr":
							eve[5] = 0xA0; // 0x80 + 0x20; 
							break;
						case "Sa-So":
							eve[5] = 0xC0; // 0x80 + 0x40; 
							break;
						default:
							eve[5] = 0xFF;
							break;
					}
				}
				// When a day of month is set, it overwrites byte 5, so it takes precedence over
				// the weekday.
				tempString = DS_jalmeRia.Tables["Event"].Rows[evCount]["MonatsTag"].ToString();
				if (!tempString.Equals("")) {
					Int32.TryParse(tempString, out ts);
					eve[5] = Convert.ToByte(ts);
				}
				tempString = DS_jalmeRia.Tables["Event"].Rows[evCount]["Monat"].ToString();
				if (tempString.Equals("")) {
					eve[6] = 255;
				} else {
					int mon = 0xFF;
					if (tempString.Equals("Jan"))
						mon = 1;
					if (tempString.Equals("Feb"))
						mon = 2;
					if (tempString.Equals("Mrz"))
						mon = 3;
					if (tempString.Equals("Apr"))
						mon = 4;
					if (tempString.Equals("Mai"))
						mon = 5;
					if (tempString.Equals("Jun"))
						mon = 6;
					if (tempString.Equals("Jul"))
						mon = 7;
					if (tempString.Equals("Aug"))
						mon = 8;
					if (tempString.Equals("Sep"))
						mon = 9;
					if (tempString.Equals("Okt"))
						mon = 10;
					if (tempString.Equals("Nov"))
						mon = 11;
					if (tempString.Equals("Dez"))
						mon = 12;
					eve[6] = Convert.ToByte(mon);
				}

				tempString = "";    // Eintrag in Access nicht mehr notwendig, da aktuell nicht sichtbar.
				if (tempString.Equals("")) {
					eve[7] = 255;
				} else {
					Int32.TryParse(tempString, out ts);
					eve[7] = Convert.ToByte(ts);
				}
				// The name is sent lower-case, cut to 8 bytes or padded with zeros. Events with no
				// name or naming STANDARD are not sent.
				tempString = DS_jalmeRia.Tables["Event"].Rows[evCount]["SpeicherName"].ToString();
				if (!tempString.Equals("") && !(tempString.ToLower().Equals("standard"))) {
					char[] bch = tempString.ToLower().ToCharArray();
					int bi;
					for (bi = 0; bi < 8; bi++) {
						if (bi < bch.Length) {
							eve[8 + bi] = Convert.ToByte(bch[bi]);
						} else {
							eve[8 + bi] = 0;
						}
					}
					// Each event goes as "A", then the reply ADD EVENT, the 16 bytes, and the
					// reply VALID.
					sendComand("A");    // Add Event
					try {
						resp = SP_lauflicht.ReadLine();
					} catch (System.TimeoutException) {
						nachricht("Senden des Timers fehlgeschlagen\n\r", "Fehler 25");
						return false;
					}
					if (!resp.StartsWith("ADD EVENT")) {
						nachricht("Timer " + evCount + " kann nicht gespeichert werden\n\r" + resp, "Fehler 26");
						return false;
					}
					try {
						SP_lauflicht.Write(eve, 0, eve.Length);
					} catch (System.TimeoutException) {
						nachricht("Senden des Timers " + evCount + " fehlgeschlagen\n\r", "Fehler 27");
						return false;
					}
					try {
						resp = SP_lauflicht.ReadLine();
					} catch (System.TimeoutException) {
						nachricht("Senden des Timers  " + evCount + " fehlgeschlagen\n\rresponse: " + resp + "\r\n", "Fehler 28");
						return false;
					}
					if (!resp.StartsWith("VALID")) {
						nachricht("Timer " + evCount + " ungültig:\n\r" + resp, "Fehler 29");
						return false;
					}
				}
			}
			SL_status.Text = "Daten wurden gesendet.";
			return true;
		}


		/// <summary>
		/// Follows the same flow as BT_senden_Click for the download; the port is closed and the
		/// controls re-enabled whatever empfangen returns.
		/// </summary>
		private void BT_empfangen_Click(System.Object sender, System.EventArgs e) {
			// Empfangen
			splitContainer1.Enabled = false;
			menuStrip1.Enabled = false;
			SL_status.Text = "Daten empfangen?";
			DialogResult result = MessageBox.Show("Sind Sie sicher?",
				"Daten empfangen?", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			SL_status.Text = "";
			if (result != DialogResult.Yes) {
				TSProgress.Value = 0;
				splitContainer1.Enabled = true;
				menuStrip1.Enabled = true;
				return;
			}

			Cursor = Cursors.WaitCursor;
			if (!connect(false)) {
				TSProgress.Value = 0;
				TSProgress.Visible = false;
				SL_status.Visible = true;
				splitContainer1.Enabled = true;
				menuStrip1.Enabled = true;
				Cursor = Cursors.Default;
				return;
			}
			Cursor = Cursors.Default;
			SL_status.Text = "";
			SL_status.Visible = false;
			if (empfangen()) {
				sendComand("Y");
			}
			SP_lauflicht.Close();
			TSProgress.Value = 0;
			TSProgress.Visible = false;
			SL_status.Visible = true;
			SL_status.Text = "Daten wurden empfangen.";
			splitContainer1.Enabled = true;
			menuStrip1.Enabled = true;
		}

		/// <summary>
		/// Downloads everything into the data set, which is cleared first, so a transfer that stops
		/// midway leaves only what arrived until then. Names come from "L", texts from one "S"
		/// request per name, and events from "G".
		/// </summary>
		private Boolean empfangen() {
			//Empfangen
			DS_jalmeRia.Clear();

			sendComand("L");
			String resp = "";
			Boolean scrolhalt = false;
			String listLine = "";
			int maxspeicher = 0;
			while (scrolhalt == false) {
				try {
					resp = SP_lauflicht.ReadLine();
				} catch (System.TimeoutException) {
					scrolhalt = true;
					nachricht("Empfang der Speichernamen fehlgeschlagen\n\r", "Fehler 09");
					return false;
				}
				// Every line before the '#' marker is a memory name; more than maxFileEntries
				// names end the list.
				if (resp.ToCharArray()[0] == '#') {
					scrolhalt = true;
				} else {
					// A STANDARD name in any case is stored upper-case, matching the protected
					// row.
					if (resp.ToUpper().Equals("STANDARD")) {
						DS_jalmeRia.Tables["Speicher"].Rows.Add(new Object[] { "STANDARD", "" });
					} else {
						DS_jalmeRia.Tables["Speicher"].Rows.Add(new Object[] { resp, "" });
					}
					changedFlag = true;
					maxspeicher++;
					if (maxspeicher > maxFileEntries) {
						scrolhalt = true;
					}
				}
			}

			TSProgress.Value = 0;
			TSProgress.Minimum = 0;
			TSProgress.Maximum = maxspeicher;
			TSProgress.Step = 1;

			for (int spCount = 0; spCount < maxspeicher; spCount++) {
				resp = DS_jalmeRia.Tables["Speicher"].Rows[spCount]["SpeicherName"].ToString();
				// Only STANDARD is lowered for the request; other names are sent as the device
				// listed them.
				if (resp.Equals("STANDARD")) {
					sendComand("S" + resp.ToLower() + fileExtension);
				} else {
					sendComand("S" + resp + fileExtension);
				}

				// The expected answer is "SIZE n", then a DATA line, then n raw bytes. A missing
				// or wrong line ends the memory loop early, but events are still read.
				listLine = readSerLine();
				if (listLine == null || !listLine.StartsWith("SIZE ")) {
					break;
				}
				int zen = 0;
				Int32.TryParse(listLine.Substring(5), out zen);
				listLine = readSerLine();
				if (listLine == null || !listLine.StartsWith("DATA")) {
					break;
				}
				String speicherText = "";
				int zch;
				for (zch = 0; zch < zen; zch++) {
					int ich = SP_lauflicht.ReadByte();
					// A zero byte ends the text before n bytes. Each byte becomes the char with
					// the same code, which in ISO-8859-1 is the same character.
					if (ich == 0) {
						//Failsave: bei Übertragungsfehlern aus die EOF eingestellt werden.
						break;
					}
					speicherText = speicherText + Convert.ToChar(ich);
				}
				// Converts control characters into <TAG> markup for the grid.
				speicherText = parseToTextBox(speicherText);

				DS_jalmeRia.Tables["Speicher"].Rows[spCount]["SpeicherText"] = speicherText;
				TSProgress.PerformStep();
			}

			Byte[] eve = new Byte[16];
			// "G" returns one EVENT line followed by 16 raw bytes per event, and END at the close;
			// the bytes follow the layout that senden writes.
			sendComand("G");
			scrolhalt = false;
			int eventCount = 0;
			while (scrolhalt == false) {
				try {
					listLine = SP_lauflicht.ReadLine();
				} catch (System.TimeoutException) {
					nachricht("Empfang der Events fehlgeschlagen\n\r", "Fehler 16");
					return false;
				}
				if (listLine.StartsWith("END")) {
					scrolhalt = true;
				} else {
					if (!listLine.StartsWith("EVENT")) {
						nachricht("Empfang der Events fehlgeschlagen\n\rAntwort: " + listLine + "\r\n", "Fehler 101");
						return false;
					}
					int bi;
					for (bi = 0; bi < 16; bi++) {
						try {
							eve[bi] = Convert.ToByte(SP_lauflicht.ReadByte());
						} catch (System.TimeoutException) {
							String restr = "";
							int ri;
							for (ri = 0; ri <= bi; ri++) {
								restr = restr + " " + eve[ri].ToString();
							}
							nachricht("Empfang von Event: Es wurden " + bi + " von 16 Byte empfangen\n\r" + restr + "\r\n", "Fehler 18");
							return false;
						}
					}
					// An active flag other than 0 or 1, or a record named STANDARD, ends event
					// reading.
					if (eve[2] != 0 && eve[2] != 1) {
						break;
					}
					String event_Name = "";
					event_Name = event_Name + Convert.ToChar(eve[8]);
					event_Name = event_Name + Convert.ToChar(eve[9]);
					event_Name = event_Name + Convert.ToChar(eve[10]);
					event_Name = event_Name + Convert.ToChar(eve[11]);
					event_Name = event_Name + Convert.ToChar(eve[12]);
					event_Name = event_Name + Convert.ToChar(eve[13]);
					event_Name = event_Name + Convert.ToChar(eve[14]);
					event_Name = event_Name + Convert.ToChar(eve[15]);
					if (event_Name.ToUpper().Equals("STANDARD")) {
						break;
					}

					// Adds an empty Event row that the switch fills field by field. eventCount
					// indexes it, which works because rows are only appended after the Clear.
					DS_jalmeRia.Tables["Event"].Rows.Add(new Object[10]);
					resp = "";
					int buffer = 0;
					try {
						for (int i = 0; i < 16; i++) {

							switch (i) {
								case 7:
									//nix
									break;
								case 0:
									buffer = eve[i];
									break;
								case 1:
									// Bytes 0 and 1 form a little-endian number; 0xFFFF marks this
									// record as the last one, and the loop ends after it.
									buffer = buffer + eve[i] * 256;
									if (buffer == 0xFFFF) {
										scrolhalt = true;
									}
									break;
								case 2:
									//Bool, 1=aktiv
									if (eve[i] == 0) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Aktiv"] = 0;

									} else if (eve[i] == 1) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Aktiv"] = 1;
									}
									break;
								// Minutes and hours are stored as two-digit strings, e.g. 7
								// becomes "07"; values out of range leave the field empty.
								case 3:
									if (eve[i] >= 0 && eve[i] <= 9) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Minute"] = "0" + eve[i];
									} else if (eve[i] >= 10 && eve[i] <= 59) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Minute"] = eve[i].ToString();
									}
									break;
								case 4:
									if (eve[i] >= 0 && eve[i] <= 9) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Stunde"] = "0" + eve[i];
									} else if (eve[i] >= 10 && eve[i] <= 23) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Stunde"] = eve[i].ToString();
									}
									break;
								// In byte 5, 0xFF means none, and bit 7 clear means a day of month
								// in the low five bits. Top bits 100 select a weekday by the low
								// three bits, 101 means Mo-Fr and 110 Sa-So. E.g. 0x83 gives
								// wtNamen[3], Donnerstag, and 0x0F gives "15".
								case 5:
									if (eve[i] == 0xFF)
										break;
									else if ((eve[i] & 0x80) == 0) {
										int anz = eve[i] & 0x1F;
										if (anz >= 1 && anz <= 9) {
											DS_jalmeRia.Tables["Event"].Rows[eventCount]["MonatsTag"] = "0" + anz;
										} else if (anz >= 10 && anz <= 31) {
											DS_jalmeRia.Tables["Event"].Rows[eventCount]["MonatsTag"] = anz.ToString();
										}
									} else if ((eve[i] & 0xE0) == 0x80) {
										int anz = eve[i] & 0x07;
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["WochenTag"] = wtNamen[anz];
									} else if ((eve[i] & 0xE0) == 0xA0) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["WochenTag"] = wtNamen[7];
									} else if ((eve[i] & 0xE0) == 0xC0) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["WochenTag"] = wtNamen[8];
									}
									break;
								case 6:
									if (eve[i] >= 1 && eve[i] <= 12) {
										DS_jalmeRia.Tables["Event"].Rows[eventCount]["Monat"] = monatsNamen[eve[i] - 1];
									}
									break;
								default:
									if (i >= 8) {
										// resp collects all 8 name bytes; the zero padding is
										// stripped before resp is used as the table key.
										resp = resp + Convert.ToChar(eve[i]);
									}
									break;
							}
						}
						resp = resp.TrimEnd('\0');
						// Rows.Find searches the Speicher table's primary key; an unknown name is
						// reported, and the event keeps no memory name.
						if (DS_jalmeRia.Tables["Speicher"].Rows.Find(resp) == null) {
							nachricht("Speicher zum Event nicht vorhanden\n\r", "Fehler 30");
						} else {
							DS_jalmeRia.Tables["Event"].Rows[eventCount]["SpeicherName"] = resp;
						}
					} catch (Exception) {
						// A failure within one record is reported and the next record is read.
						nachricht("Laden des Timers fehlgeschlagen, fehlerhaftes Datenformat\n\r", "Fehler 19");
					}
					eventCount++;
					TSProgress.PerformStep();
				}
			}
			DG_speicher.PerformLayout();
			SL_status.Text = "Empfangen";
			return true;
		}

		/// <summary>
		/// Returns null, after Fehler 10, when no line arrives within the read timeout.
		/// </summary>
		private String readSerLine() {
			String value = "";
			try {
				value = SP_lauflicht.ReadLine();
			} catch (System.TimeoutException) {
				nachricht("Empfang der Speicherinhalte fehlgeschlagen\n\r", "Fehler 10");
				return null;
			}
			return value;
		}

		/// <summary>
		/// Frames a command as ESC, the command text and CR, e.g. "L" goes out as 27, 'L', 13.
		/// Write(char[]) encodes with the port's Encoding, which is ASCII unless changed. Returns
		/// false if writing throws.
		/// </summary>
		public Boolean sendComand(String cmd) {
			char[] arCMD = new char[cmd.Length + 2];

			arCMD[0] = (char)27;
			for (int i = 0; i < cmd.Length; i++) {
				arCMD[i + 1] = cmd[i];
			}
			arCMD[cmd.Length + 1] = '\r';
			try {
				SP_lauflicht.Write(arCMD, 0, arCMD.Length);
			} catch (Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Opens SP_lauflicht on COMPortName, the combo selection, and checks the device identity.
		/// The other port settings come from findMT4000Device. Open
		/// is retried while it throws UnauthorizedAccessException, every 10 ms up to 2000 times
		/// (about 20 s). Any other exception ends the attempt at once. Returns the static connected
		/// flag, which is set only on an identity reply and not reset here.
		/// </summary>
		public Boolean connect(Boolean silent) {
			Byte[] ausgabe;
			if (SP_lauflicht.IsOpen) {
				SP_lauflicht.Close();
			}
			// Takes over the combo selection as COMPortName before the port name is set.
			COM_change_item();
			if (COMPortName != "") {
				SP_lauflicht.PortName = COMPortName;
			}
			if (SP_lauflicht.IsOpen == false) {
				int trysend = 1;
				int errcount = 0;
				// Each UnauthorizedAccessException increments trysend, so --trysend stays above 0
				// and Open is tried again after 10 ms. A successful Open leaves trysend at 1, and
				// the decrement ends the loop.
				do {
					try {
						SP_lauflicht.Open();
					} catch (System.UnauthorizedAccessException e) {
						trysend++;
						errcount++;
						if (errcount > 2000) {
							if (!silent) {
								nachricht(e.Message + "\r\n\r\nBitte wiederholen Sie den Vorgang.\r\nE(" + errcount + ")", "Fehler 256");
							}
							return false;
						}
						Thread.Sleep(10);
					} catch (Exception e) {
						if (!silent) {
							nachricht(e.Message + "\r\n\r\nBitte wiederholen Sie den Vorgang.", "Fehler 20");
						}
						return false;
					}
				} while (--trysend > 0);
				if (errcount > 0) {
					errcount = 0;
				}

			}
			if (SP_lauflicht.IsOpen) {
				int trysend;
				// Makes up to two identity attempts: the port buffers are discarded, a CR is sent
				// and one line is read. A reply starting with CR gets "exit" plus CR and a second
				// attempt, and a reply starting with mtKennung marks the device as connected.
				for (trysend = 0; trysend < 2; trysend++) {
					SP_lauflicht.DiscardInBuffer();
					SP_lauflicht.DiscardOutBuffer();

					try {
						ausgabe = new Byte[1] { 13 };
						SP_lauflicht.Write(ausgabe, 0, ausgabe.Length);
					} catch (System.Exception) {
						if (!silent) {
							nachricht("Lauflicht nicht verfügbar\n\r", "Fehler 31");
						}
						return false;
					}
					//Character einlesen -> 0x0d + 'MT4007 ..." (weiter siehe MT4000 Beschreibung)
					String txt = "";
					// The 4000 ms timeout stays on the port, so the reads in senden, empfangen and
					// anzeigen use it too.
					SP_lauflicht.ReadTimeout = 1500 + 2500; // Lt. MT4000 Beschreibung PC-Timeout = 1,5 Sek + des eigenen Displaytimeout 
					try {
						txt = SP_lauflicht.ReadLine();
					} catch (System.TimeoutException) {
						if (!silent) {
							nachricht("Keine Antwort vom Lauflicht\n\r", "Fehler 32");
						}
						return false;
					}
					if (txt != "") {
						if (txt.StartsWith("\r")) {
							// Falls Port ethernet angeschlossen ist
							SP_lauflicht.DiscardInBuffer();
							SP_lauflicht.DiscardOutBuffer();
							try {
								ausgabe = new Byte[] { System.Convert.ToByte('e'), System.Convert.ToByte('x'), System.Convert.ToByte('i'), System.Convert.ToByte('t'), 0x0d };
								SP_lauflicht.Write(ausgabe, 0, ausgabe.Length);
							} catch (System.Exception) {
								if (!silent) {
									nachricht("Lauflicht nicht verfügbar\n\r", "Fehler 33");
								}
								return false;
							}
						} else if (txt.StartsWith(mtKennung)) {
							connected = true;
							break;      //MT4000 verbunden
						} else {
							if (!silent) {
								nachricht("Fehlerhafte Rückmeldung vom Lauflicht\n\r", "Fehler 34");
							}
							return false;
						}
					} else {
						if (!silent) {
							nachricht("Keine Rückmeldung vom Lauflicht\n\r", "Fehler 35");
						}
						return false;
					}
				}
			}
			return connected;
		}

		/// <summary>
		/// Hands the port, open or closed, to other dialogs.
		/// </summary>
		public SerialPort getSerialLine() {
			return SP_lauflicht;
		}

		/// <summary>
		/// Cancel, or a failed save after Yes, keeps the window open. The registry is written in
		/// every case, including when closing is cancelled.
		/// </summary>
		private void SpeicherDialog_FormClosing(object sender, FormClosingEventArgs e) {
			if (changedFlag) {
				DialogResult result = MessageBox.Show("Änderungen speichern?",
					"JalmeRia beenden", MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
				if (result == DialogResult.Cancel) {
					e.Cancel = true;
				} else if (result == DialogResult.Yes) {
					if (!speichern()) {
						e.Cancel = true;
					} else {
						changedFlag = false;
					}
				}
			}
			writeRegistry();
		}
		

		/// <summary>
		/// Blocks the calling thread in a loop until delayTimer fires after ms milliseconds and
		/// TI_delay_Tick clears waitdelay from the timer's thread.
		/// </summary>
		private void delay(int ms) {
			delayTimer.Stop();
			delayTimer.Enabled = true;
			delayTimer.Interval = ms;
			delayTimer.Start();
			waitdelay = true;
			do {
			} while (waitdelay);
			delayTimer.Stop();
			delayTimer.Enabled = false;
		}

		private void TI_delay_Tick(object sender, System.EventArgs e) {
			waitdelay = false;
		}

		/// <summary>
		/// Any cell change marks the data as unsaved.
		/// </summary>
		private void DG_speicher_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			changedFlag = true;
		}

		private void hilfeToolStripMenuItem_Click(object sender, EventArgs e) {
			Help.ShowHelp(this, "JalmeRia.chm");
		}

		private void BT_start_MouseEnter(object sender, EventArgs e) {
			SetTextThreadSave("Simulation");
		}

		private void BT_start_MouseLeave(object sender, EventArgs e) {
			SetTextThreadSave("");
		}

		private void BT_search_mt4000_device_MouseEnter(object sender, EventArgs e) {
			SetTextThreadSave(MSG_BT_search_mt4000_device);
		}

		private void BT_search_mt4000_device_MouseLeave(object sender, EventArgs e) {
			SetTextThreadSave("");
		}

		/// <summary>
		/// Refreshes the port list, probes every port, and stores the name of the found port or
		/// clears it; the cursor and the main area are restored afterwards.
		/// </summary>
		private void BT_search_mt4000_device_Click(object sender, EventArgs e) {
			splitContainer1.Enabled = false;
			Cursor myCursor = Cursor.Current;
			Cursor = Cursors.WaitCursor;
			UpdateAvialableCOMPorts();
			foundDevice = findMT4000Device();
			setDeviceAccessibility(foundDevice);
			if (foundDevice) {
				COMPortName = SP_lauflicht.PortName;
			} else {
				COMPortName = "";
			}
			Cursor = myCursor;
			splitContainer1.Enabled = true;
		}

		/// <summary>
		/// Probes each serial port in turn at 9600 baud, 8 data bits, no parity and one stop bit:
		/// it opens the port, sends CR and waits up to 300 ms for a line. The first reply starting
		/// with mtKennung selects that port in the combo box, stores it as COMPortName and in the
		/// registry, and returns true. Ports that fail to open, write or answer are skipped.
		/// </summary>
		private Boolean findMT4000Device() {
			if (SP_lauflicht.IsOpen) {
				SP_lauflicht.Close();
			}
			int sp = 0;
			try {
				sp_names = SerialPort.GetPortNames();
				if (sp_names == null) {
					TSProgress.Visible = false;
					SL_status.Visible = true;
					return false;
				}
				if (sp_names.Length > 0) {

					initSearchProgress(sp_names.Length);

					if (sp_names[0] == null) {
						TSProgress.Visible = false;
						SL_status.Visible = true;
						return false;
					}
					if (sp_names[0] == "") {
						TSProgress.Visible = false;
						SL_status.Visible = true;
						return false;
					}
					// The line settings are set once and kept for all ports probed below and for
					// later connects.
					SP_lauflicht.PortName = sp_names[0];
					SP_lauflicht.BaudRate = 9600;
					SP_lauflicht.Parity = System.IO.Ports.Parity.None;
					SP_lauflicht.DataBits = 8;
					SP_lauflicht.StopBits = StopBits.One;
					if (SP_lauflicht == null) {
						TSProgress.Visible = false;
						SL_status.Visible = true;
						return false;
					}
					SP_lauflicht.WriteTimeout = Timeout.Infinite;
					do {
						if (SP_lauflicht.IsOpen) {
							SP_lauflicht.Close();
						}
						if (sp_names[sp] == null) {
							TSProgress.Visible = false;
							SL_status.Visible = true;
							return false;
						}
						if (sp_names[sp] == "") {
							TSProgress.Visible = false;
							SL_status.Visible = true;
							return false;
						}
						SP_lauflicht.PortName = sp_names[sp];

						stepSearchProgress();

						MSG_BT_search_mt4000_device = "";
						SetTextThreadSave("Suche auf " + SP_lauflicht.PortName + " ...");
						try {
							SP_lauflicht.Open();
						} catch (System.UnauthorizedAccessException ex) {
							ex.ToString();
							// continue in a do-while jumps to the condition, so the next port is
							// tried; a port left open is closed at the top of the next pass.
							continue;

						} catch (Exception ex) {
							ex.ToString();
							continue;
						}

						SP_lauflicht.DiscardInBuffer();
						SP_lauflicht.DiscardOutBuffer();

						byte[] ausgabe;
						try {
							ausgabe = new Byte[] { 13 };
							SP_lauflicht.Write(ausgabe, 0, ausgabe.Length);
						} catch (Exception ex) {
							ex.ToString();
							continue;
						}

						//Character einlesen -> 0x0d + 'MT4007 ..." (weiter siehe MT4000 Beschreibung)
						String txt = "";
						SP_lauflicht.ReadTimeout = 300;
						try {
							txt = SP_lauflicht.ReadLine();
						} catch (System.TimeoutException) {
							continue;
						}
						SP_lauflicht.Close();

						if (txt.StartsWith(mtKennung)) {
							MSG_BT_search_mt4000_device = "Gerät an " + SP_lauflicht.PortName + " gefunden.";
							SetTextThreadSave(MSG_BT_search_mt4000_device);
							int myindex = CB_COM_Select.Items.IndexOf(sp_names[sp]);
							if (myindex >= 0) {
								CB_COM_Select.SelectedIndex = myindex;
							}
							COMPortName = SP_lauflicht.PortName;
							writeRegistry();
							TSProgress.Visible = false;
							SL_status.Visible = true;
							return true;
						}
					} while (++sp < sp_names.Length);
					if (sp >= sp_names.Length) {
						MSG_BT_search_mt4000_device = "Kein Gerät gefunden.";
						SetTextThreadSave(MSG_BT_search_mt4000_device);
					}
				} else {
					MSG_BT_search_mt4000_device = "";
					SetTextThreadSave("Keinen unbelegten COM Port gefunden.");
				}
			} catch (Exception ex) {
				ex.ToString();
			} finally {
				// Runs on every return path, so the progress bar is always hidden and the status
				// label shown again.
				TSProgress.Visible = false;
				SL_status.Visible = true;
			}
			TSProgress.Visible = false;
			SL_status.Visible = true;
			return false;
		}

		/// <summary>
		/// During a search the progress bar takes the status label's place, one step per port.
		/// </summary>
		private void initSearchProgress(int maximum) {
			TSProgress.Value = 0;
			TSProgress.Minimum = 0;
			TSProgress.Maximum = maximum;
			TSProgress.Step = 1;
			TSProgress.Enabled = true;
			TSProgress.Visible = true;
			SL_status.Visible = false;
		}

		private void stepSearchProgress() {
			TSProgress.PerformStep();
			TSProgress.Invalidate();
		}

		/// <summary>
		/// Sets the status label text and requests a repaint.
		/// </summary>
		void SetTextThreadSave(String text) {
			SL_status.Text = text;
			SL_status.Invalidate();
		}

		private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e) {
		
		}

		private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e) {
			back_x++;
		}

		/// <summary>
		/// Re-reads the port list and sets foundDevice only when the previously selected port is
		/// still listed and equals COMPortName.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			object sitem = CB_COM_Select.SelectedItem;
			UpdateAvialableCOMPorts();
			if (sitem == null) {
				foundDevice = false;
			} else if (!CB_COM_Select.Items.Contains(sitem)) {
				foundDevice = false;
			} else if (sitem.ToString().Equals(COMPortName)) {
				foundDevice = true;
			} else {
				foundDevice = false;
			}
			setDeviceAccessibility(foundDevice);
			if (!foundDevice) {
				MSG_BT_search_mt4000_device = "";
			}
		}

		private void SP_lauflicht_ErrorReceived(object sender, SerialErrorReceivedEventArgs e) {
			errrec++;
		}

		/// <summary>
		/// Remembers the old memory name when column 0, the name column, is edited, so CellEndEdit
		/// can pass the old and new names to the timer dialog's updateSpeicherNameCB.
		/// </summary>
		private void DG_speicher_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
			if (e.ColumnIndex.Equals(0)) {
				currentSpeicherName = DG_speicher.Rows[e.RowIndex].Cells[0].Value;
			} else {
				currentSpeicherName = null;
			}
		}

		/// <summary>
		/// Only name edits that started in CellBeginEdit are passed on, and the stored old name is
		/// reset afterwards.
		/// </summary>
		private void DG_speicher_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
			if (e.ColumnIndex.Equals(0)) {
				if (currentSpeicherName != null) {
					Object newSpeicherName = DG_speicher.Rows[e.RowIndex].Cells[0].Value;
					myTD.updateSpeicherNameCB(currentSpeicherName, newSpeicherName);
					currentSpeicherName = null;
				}
			}
		}

		protected override void Dispose(Boolean disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. Values the code above depends on: PB_anzeige is 665 × 64 px, matching
		/// draw_width and draw_height; SpeicherName accepts 8 characters, the name length of an
		/// event record; and SpeicherText is read-only in the grid and edited through
		/// DisplayTextEdit. OFD_speicher starts with JalmeRiaDaten.xml, which readRegistry
		/// overwrites with the stored LastFile.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeicherDialog));
            this.SS_zustand = new System.Windows.Forms.StatusStrip();
            this.SL_status = new System.Windows.Forms.ToolStripStatusLabel();
            this.TSProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.neuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.öffnenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.speichernToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.speichernUnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lauflichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.empfangenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.simulatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.einstellungenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.PB_anzeige = new System.Windows.Forms.PictureBox();
            this.BT_start = new System.Windows.Forms.Button();
            this.BT_stop = new System.Windows.Forms.Button();
            this.DG_speicher = new JalmeRia.DatenGridView();
            this.SpeicherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpeicherText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.BT_anzeigen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.BT_ändern = new System.Windows.Forms.Button();
            this.BT_löschen = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.BT_senden = new System.Windows.Forms.Button();
            this.BT_empfangen = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.BT_search_mt4000_device = new System.Windows.Forms.Button();
            this.CB_COM_Select = new System.Windows.Forms.ComboBox();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.SP_lauflicht = new System.IO.Ports.SerialPort(this.components);
            this.OFD_speicher = new System.Windows.Forms.OpenFileDialog();
            this.SFD_speicher = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.DS_jalmeRia = new JalmeRia.JalmeRiaDaten();
            this.SS_zustand.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PB_anzeige)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_speicher)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DS_jalmeRia)).BeginInit();
            this.SuspendLayout();
            // 
            // SS_zustand
            // 
            this.SS_zustand.AutoSize = false;
            this.SS_zustand.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SL_status,
            this.TSProgress});
            this.SS_zustand.Location = new System.Drawing.Point(0, 256);
            this.SS_zustand.Name = "SS_zustand";
            this.SS_zustand.Size = new System.Drawing.Size(774, 22);
            this.SS_zustand.Stretch = false;
            this.SS_zustand.TabIndex = 0;
            this.SS_zustand.Text = "statusStrip1";
            // 
            // SL_status
            // 
            this.SL_status.MergeIndex = 1;
            this.SL_status.Name = "SL_status";
            this.SL_status.Size = new System.Drawing.Size(0, 17);
            this.SL_status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SL_status.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // TSProgress
            // 
            this.TSProgress.MergeIndex = 2;
            this.TSProgress.Name = "TSProgress";
            this.TSProgress.Size = new System.Drawing.Size(750, 16);
            this.TSProgress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.TSProgress.Visible = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.timerToolStripMenuItem,
            this.lauflichtToolStripMenuItem,
            this.simulatorToolStripMenuItem,
            this.toolStripMenuItem1,
            this.versionToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(774, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // dateiToolStripMenuItem
            // 
            this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.neuToolStripMenuItem,
            this.öffnenToolStripMenuItem,
            this.toolStripSeparator2,
            this.speichernToolStripMenuItem,
            this.speichernUnterToolStripMenuItem,
            this.toolStripSeparator1,
            this.beendenToolStripMenuItem});
            this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
            this.dateiToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.dateiToolStripMenuItem.Text = "Datei";
            // 
            // neuToolStripMenuItem
            // 
            this.neuToolStripMenuItem.Name = "neuToolStripMenuItem";
            this.neuToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.neuToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.neuToolStripMenuItem.Text = "Neu";
            this.neuToolStripMenuItem.Click += new System.EventHandler(this.neuToolStripMenuItem_Click);
            // 
            // öffnenToolStripMenuItem
            // 
            this.öffnenToolStripMenuItem.Name = "öffnenToolStripMenuItem";
            this.öffnenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.öffnenToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.öffnenToolStripMenuItem.Text = "Öffnen";
            this.öffnenToolStripMenuItem.Click += new System.EventHandler(this.öffnenToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(170, 6);
            // 
            // speichernToolStripMenuItem
            // 
            this.speichernToolStripMenuItem.Name = "speichernToolStripMenuItem";
            this.speichernToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.speichernToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.speichernToolStripMenuItem.Text = "Speichern";
            this.speichernToolStripMenuItem.Click += new System.EventHandler(this.speichernToolStripMenuItem_Click);
            // 
            // speichernUnterToolStripMenuItem
            // 
            this.speichernUnterToolStripMenuItem.Name = "speichernUnterToolStripMenuItem";
            this.speichernUnterToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.speichernUnterToolStripMenuItem.Text = "Speichern unter";
            this.speichernUnterToolStripMenuItem.Click += new System.EventHandler(this.speichernUnterToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(170, 6);
            // 
            // beendenToolStripMenuItem
            // 
            this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
            this.beendenToolStripMenuItem.Size = new System.Drawing.Size(173, 22);
            this.beendenToolStripMenuItem.Text = "Beenden";
            this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
            // 
            // timerToolStripMenuItem
            // 
            this.timerToolStripMenuItem.Name = "timerToolStripMenuItem";
            this.timerToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.timerToolStripMenuItem.Text = "Timer";
            this.timerToolStripMenuItem.Click += new System.EventHandler(this.timerToolStripMenuItem_Click_1);
            // 
            // lauflichtToolStripMenuItem
            // 
            this.lauflichtToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.sendenToolStripMenuItem,
            this.empfangenToolStripMenuItem,
            this.einstellungenToolStripMenuItem});
            this.lauflichtToolStripMenuItem.Name = "lauflichtToolStripMenuItem";
            this.lauflichtToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.lauflichtToolStripMenuItem.Text = "Lauflicht";
            // 
            // sendenToolStripMenuItem
            // 
            this.sendenToolStripMenuItem.Name = "sendenToolStripMenuItem";
            this.sendenToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.sendenToolStripMenuItem.Text = "Senden";
            this.sendenToolStripMenuItem.Click += new System.EventHandler(this.BT_senden_Click);
            // 
            // empfangenToolStripMenuItem
            // 
            this.empfangenToolStripMenuItem.Name = "empfangenToolStripMenuItem";
            this.empfangenToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.empfangenToolStripMenuItem.Text = "Empfangen";
            this.empfangenToolStripMenuItem.Click += new System.EventHandler(this.BT_empfangen_Click);
            // 
            // einstellungenToolStripMenuItem
            // 
            this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
            this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.einstellungenToolStripMenuItem.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click);
            // 
            // simulatorToolStripMenuItem
            // 
            this.simulatorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einstellungenToolStripMenuItem1});
            this.simulatorToolStripMenuItem.Name = "simulatorToolStripMenuItem";
            this.simulatorToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.simulatorToolStripMenuItem.Text = "Simulator";
            this.simulatorToolStripMenuItem.Visible = false;
            // 
            // einstellungenToolStripMenuItem1
            // 
            this.einstellungenToolStripMenuItem1.Name = "einstellungenToolStripMenuItem1";
            this.einstellungenToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.einstellungenToolStripMenuItem1.Text = "Einstellungen";
            this.einstellungenToolStripMenuItem1.Click += new System.EventHandler(this.einstellungenToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.infoToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.toolStripMenuItem1.Text = "?";
            // 
            // infoToolStripMenuItem
            // 
            this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            this.infoToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.infoToolStripMenuItem.Text = "Info";
            this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            this.hilfeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
            this.hilfeToolStripMenuItem.Text = "Hilfe";
            this.hilfeToolStripMenuItem.Click += new System.EventHandler(this.hilfeToolStripMenuItem_Click);
            // 
            // versionToolStripMenuItem
            // 
            this.versionToolStripMenuItem.Enabled = false;
            this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
            this.versionToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.versionToolStripMenuItem.Text = "Version";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel2);
            this.splitContainer1.Size = new System.Drawing.Size(774, 232);
            this.splitContainer1.SplitterDistance = 198;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.splitContainer3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.DG_speicher);
            this.splitContainer2.Size = new System.Drawing.Size(774, 198);
            this.splitContainer2.SplitterDistance = 64;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer3
            // 
            this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.PB_anzeige);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.BT_start);
            this.splitContainer3.Panel2.Controls.Add(this.BT_stop);
            this.splitContainer3.Size = new System.Drawing.Size(776, 62);
            this.splitContainer3.SplitterDistance = 666;
            this.splitContainer3.TabIndex = 3;
            // 
            // PB_anzeige
            // 
            this.PB_anzeige.BackColor = System.Drawing.SystemColors.ControlText;
            this.PB_anzeige.Location = new System.Drawing.Point(1, 0);
            this.PB_anzeige.Name = "PB_anzeige";
            this.PB_anzeige.Size = new System.Drawing.Size(665, 64);
            this.PB_anzeige.TabIndex = 2;
            this.PB_anzeige.TabStop = false;
            // 
            // BT_start
            // 
            this.BT_start.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BT_start.Location = new System.Drawing.Point(3, 3);
            this.BT_start.Name = "BT_start";
            this.BT_start.Size = new System.Drawing.Size(75, 58);
            this.BT_start.TabIndex = 0;
            this.BT_start.Text = "Start Simulation";
            this.toolTip1.SetToolTip(this.BT_start, "Startet die Simulation für den ausgewählten Speicher");
            this.BT_start.UseVisualStyleBackColor = true;
            this.BT_start.Click += new System.EventHandler(this.BT_start_Click);
            this.BT_start.MouseLeave += new System.EventHandler(this.BT_start_MouseLeave);
            this.BT_start.MouseEnter += new System.EventHandler(this.BT_start_MouseEnter);
            // 
            // BT_stop
            // 
            this.BT_stop.Enabled = false;
            this.BT_stop.Location = new System.Drawing.Point(3, 3);
            this.BT_stop.Name = "BT_stop";
            this.BT_stop.Size = new System.Drawing.Size(75, 56);
            this.BT_stop.TabIndex = 1;
            this.BT_stop.Visible = false;
            // 
            // DG_speicher
            // 
            this.DG_speicher.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DG_speicher.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SpeicherName,
            this.SpeicherText});
            this.DG_speicher.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider1.SetHelpString(this.DG_speicher, resources.GetString("DG_speicher.HelpString"));
            this.DG_speicher.Location = new System.Drawing.Point(0, 0);
            this.DG_speicher.Name = "DG_speicher";
            this.DG_speicher.RowHeadersWidth = 45;
            this.DG_speicher.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.helpProvider1.SetShowHelp(this.DG_speicher, true);
            this.DG_speicher.Size = new System.Drawing.Size(774, 130);
            this.DG_speicher.TabIndex = 0;
            this.toolTip1.SetToolTip(this.DG_speicher, "Zum Editieren des SpeicherTextes doppelklicken. \r\nDen Speichernamen zum Ändern a" +
        "nklicken.\r\nZum Löschen des Speichernamens eine Zeile auswählen \r\nund die Delete-T" +
        "aste drücken");
            this.DG_speicher.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DG_speicher_CellBeginEdit);
            this.DG_speicher.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_speicher_CellDoubleClick);
            this.DG_speicher.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_speicher_CellEndEdit);
            this.DG_speicher.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_speicher_CellValueChanged);
            this.DG_speicher.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.DG_speicher_DataError);
            this.DG_speicher.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DG_speicher_RowEnter);
            this.DG_speicher.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DG_speicher_RowValidating);
            this.DG_speicher.UserDeletingRow += new System.Windows.Forms.DataGridViewRowCancelEventHandler(this.DG_speicher_UserDeletingRow);
            this.DG_speicher.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DG_speicher_KeyPress);
            // 
            // SpeicherName
            // 
            this.SpeicherName.DataPropertyName = "SpeicherName";
            this.SpeicherName.HeaderText = "SpeicherName";
            this.SpeicherName.MaxInputLength = 8;
            this.SpeicherName.Name = "SpeicherName";
            this.SpeicherName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SpeicherName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // SpeicherText
            // 
            this.SpeicherText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.SpeicherText.DataPropertyName = "SpeicherText";
            this.SpeicherText.HeaderText = "SpeicherText";
            this.SpeicherText.MaxInputLength = 32768;
            this.SpeicherText.Name = "SpeicherText";
            this.SpeicherText.ReadOnly = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.BT_anzeigen);
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.BT_ändern);
            this.flowLayoutPanel1.Controls.Add(this.BT_löschen);
            this.flowLayoutPanel1.Controls.Add(this.label3);
            this.flowLayoutPanel1.Controls.Add(this.BT_senden);
            this.flowLayoutPanel1.Controls.Add(this.BT_empfangen);
            this.flowLayoutPanel1.Controls.Add(this.label4);
            this.flowLayoutPanel1.Controls.Add(this.BT_search_mt4000_device);
            this.flowLayoutPanel1.Controls.Add(this.CB_COM_Select);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(758, 30);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // BT_anzeigen
            // 
            this.BT_anzeigen.Location = new System.Drawing.Point(3, 3);
            this.BT_anzeigen.Name = "BT_anzeigen";
            this.BT_anzeigen.Size = new System.Drawing.Size(75, 23);
            this.BT_anzeigen.TabIndex = 0;
            this.BT_anzeigen.Text = "Anzeigen";
            this.toolTip1.SetToolTip(this.BT_anzeigen, "Ausgewählten Speicher im Lauflicht anzeigen");
            this.BT_anzeigen.UseVisualStyleBackColor = true;
            this.BT_anzeigen.Click += new System.EventHandler(this.BT_anzeigen_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(84, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(19, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "    ";
            // 
            // BT_ändern
            // 
            this.BT_ändern.Location = new System.Drawing.Point(109, 3);
            this.BT_ändern.Name = "BT_ändern";
            this.BT_ändern.Size = new System.Drawing.Size(75, 23);
            this.BT_ändern.TabIndex = 1;
            this.BT_ändern.Text = "Editieren";
            this.toolTip1.SetToolTip(this.BT_ändern, "Ausgewählten SpeicherText ändern");
            this.BT_ändern.UseVisualStyleBackColor = true;
            this.BT_ändern.Click += new System.EventHandler(this.bt_DisplayTextEdit_Click);
            // 
            // BT_löschen
            // 
            this.BT_löschen.Location = new System.Drawing.Point(190, 3);
            this.BT_löschen.Name = "BT_löschen";
            this.BT_löschen.Size = new System.Drawing.Size(75, 23);
            this.BT_löschen.TabIndex = 2;
            this.BT_löschen.Text = "Entfernen";
            this.toolTip1.SetToolTip(this.BT_löschen, "Ausgewählten Speicher löschen");
            this.BT_löschen.UseVisualStyleBackColor = true;
            this.BT_löschen.Click += new System.EventHandler(this.BT_löschen_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(271, 8);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "                   ";
            // 
            // BT_senden
            // 
            this.BT_senden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_senden.Location = new System.Drawing.Point(341, 3);
            this.BT_senden.Name = "BT_senden";
            this.BT_senden.Size = new System.Drawing.Size(75, 23);
            this.BT_senden.TabIndex = 0;
            this.BT_senden.Text = "Senden";
            this.toolTip1.SetToolTip(this.BT_senden, "Alle Speicher und Timer an das Lauflicht senden");
            this.BT_senden.UseVisualStyleBackColor = true;
            this.BT_senden.Click += new System.EventHandler(this.BT_senden_Click);
            // 
            // BT_empfangen
            // 
            this.BT_empfangen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_empfangen.Location = new System.Drawing.Point(422, 3);
            this.BT_empfangen.Name = "BT_empfangen";
            this.BT_empfangen.Size = new System.Drawing.Size(75, 23);
            this.BT_empfangen.TabIndex = 1;
            this.BT_empfangen.Text = "Empfangen";
            this.toolTip1.SetToolTip(this.BT_empfangen, "Alle Speicher und Timer vom Lauflicht empfagen");
            this.BT_empfangen.UseVisualStyleBackColor = true;
            this.BT_empfangen.Click += new System.EventHandler(this.BT_empfangen_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(503, 8);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "                   ";
            // 
            // BT_search_mt4000_device
            // 
            this.BT_search_mt4000_device.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BT_search_mt4000_device.Location = new System.Drawing.Point(573, 3);
            this.BT_search_mt4000_device.Name = "BT_search_mt4000_device";
            this.BT_search_mt4000_device.Size = new System.Drawing.Size(85, 23);
            this.BT_search_mt4000_device.TabIndex = 9;
            this.BT_search_mt4000_device.Text = "Gerät suchen";
            this.toolTip1.SetToolTip(this.BT_search_mt4000_device, "Gerät auf allen vorhandenen COM Schnittstellen suchen.");
            this.BT_search_mt4000_device.UseVisualStyleBackColor = true;
            this.BT_search_mt4000_device.Click += new System.EventHandler(this.BT_search_mt4000_device_Click);
            this.BT_search_mt4000_device.MouseLeave += new System.EventHandler(this.BT_search_mt4000_device_MouseLeave);
            this.BT_search_mt4000_device.MouseHover += new System.EventHandler(this.BT_search_mt4000_device_MouseEnter);
            this.BT_search_mt4000_device.MouseEnter += new System.EventHandler(this.BT_search_mt4000_device_MouseEnter);
            // 
            // CB_COM_Select
            // 
            this.CB_COM_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CB_COM_Select.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_COM_Select.FormattingEnabled = true;
            this.CB_COM_Select.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.CB_COM_Select.Location = new System.Drawing.Point(664, 3);
            this.CB_COM_Select.Name = "CB_COM_Select";
            this.CB_COM_Select.Size = new System.Drawing.Size(88, 21);
            this.CB_COM_Select.TabIndex = 2;
            this.toolTip1.SetToolTip(this.CB_COM_Select, "Serielle Schnittstelle am PC auswählen");
            this.CB_COM_Select.DropDown += new System.EventHandler(this.CB_COM_Select_DropDown);
            this.CB_COM_Select.MouseEnter += new System.EventHandler(this.CB_COM_Select_MouseEnter);
            this.CB_COM_Select.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CB_COM_Select_MouseDown);
            this.CB_COM_Select.MouseLeave += new System.EventHandler(this.CB_COM_Select_MouseLeave);
            this.CB_COM_Select.SelectedIndexChanged += new System.EventHandler(this.CB_COM_Select_SelectedIndexChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.label2);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(764, 0);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(10, 30);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(-3, 8);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(10, 65);
            this.label2.TabIndex = 8;
            this.label2.Text = "          ";
            // 
            // SP_lauflicht
            // 
            this.SP_lauflicht.RtsEnable = true;
            this.SP_lauflicht.WriteBufferSize = 4096;
            this.SP_lauflicht.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.SP_lauflicht_ErrorReceived);
            // 
            // OFD_speicher
            // 
            this.OFD_speicher.FileName = "JalmeRiaDaten.xml";
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "JalmeRia.chm";
            // 
            // DS_jalmeRia
            // 
            this.DS_jalmeRia.DataSetName = "JalmeRiaDaten";
            this.DS_jalmeRia.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SpeicherDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(774, 278);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.SS_zustand);
            this.Controls.Add(this.menuStrip1);
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TableOfContents);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new System.Drawing.Size(782, 306);
            this.Name = "SpeicherDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JalmeRia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SpeicherDialog_FormClosing);
            this.SS_zustand.ResumeLayout(false);
            this.SS_zustand.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PB_anzeige)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DG_speicher)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DS_jalmeRia)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

	}
}
