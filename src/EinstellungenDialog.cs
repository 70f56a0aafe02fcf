/*
 * Settings form that drives a device through the SpeicherDialog it receives. Each action calls
 * connect, sends a command or a bare carriage return over getSerialLine, may read one reply line,
 * and then closes the line. Actions are setting the time, setting the date and a confirmed reset.
 * A status refresh splits the reply line into type, version, date/time and a summer/winter flag.
 * connect must succeed before the serial line is used.
 */
using System;
using System.Windows.Forms;

namespace JalmeRia
{
    public partial class EinstellungenDialog : Form
    {
        /// <summary>
        /// Shared owner of the serial connection. Its Cursor is switched to a wait cursor during
        /// connect, and its nachricht shows error messages.
        /// </summary>
        private SpeicherDialog mySD;

        public EinstellungenDialog(SpeicherDialog sd)
        {
            mySD = sd;
            InitializeComponent();
            // Called after InitializeComponent so the designer's fixed date is replaced by the
            // current date and time.
            setDateTime();

        }

        public void setDateTime()
        {
            DateTime tim = DateTime.Now;
            DT_datum.Value = tim;
            // Fills the "90:00" mask, for example "14:05".
            MT_uhrzeit.Text = tim.ToShortTimeString();

        }

        private void MT_uhrzeit_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {

        }

        private void BT_reset_Click(object sender, EventArgs e)
        {
            // Disabled so it cannot be clicked again during the confirmation and device exchange.
            // Every exit path below re-enables it.
            BT_reset.Enabled=false;
            DialogResult dr;
            // Button2 makes "No" the default, so pressing Enter does not trigger the reset.
            dr = MessageBox.Show(
                    "Wollen Sie das Lauflicht in den Ausgangszustand versetzen?\n\rAlle Daten werden dabei gelöscht",
                    "Lauflicht Reset?",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2
                    );
            if (dr == DialogResult.No) { 
                BT_reset.Enabled=true;
                return; 
            }
            
            mySD.Cursor = Cursors.WaitCursor;
            // false is the same flag refresh_state passes as silent, so this is the non-silent
            // call.
            if (!mySD.connect(false))
            {
                BT_reset.Enabled = true;
                mySD.Cursor = Cursors.Default;
                return;
            }
            mySD.Cursor = Cursors.Default;
            
            string cmd = ("Iformat MT4007");
            mySD.sendComand(cmd);

            string line = "";
            try
            {
                // A failed read, such as a timeout, is reported and the line closed.
                line = mySD.getSerialLine().ReadLine();
            }
            catch (Exception)
            {
                mySD.nachricht("Zurücksetzen fehlgeschlagen\n\r", "Fehler 39");
                BT_reset.Enabled = true;
                mySD.getSerialLine().Close();
                return;
            }
            // Only a reply starting with "FORMATED" counts as success and shows no message. Any
            // other reply is shown inside the error text.
            if (line.StartsWith("FORMATED"))
            {
                BT_reset.Enabled=true;
                mySD.getSerialLine().Close();
                return; 
            }
            mySD.nachricht("Fehler beim Zurücksetzen\n\r" + line, "Fehler 40");
            BT_reset.Enabled = true;
            mySD.getSerialLine().Close();
        }

        private void BT_zeitSetzen_Click(object sender, EventArgs e)
        {
            string DatString = DT_datum.Value.ToShortDateString(); 
            string TimString = MT_uhrzeit.Text;
    
            DateTime tim=new DateTime();
            // Parses under the current culture, for example "23.03.2007 14:05". The picker
            // supplies the date only so the combined string can be parsed.
            if (!DateTime.TryParse(DatString+" "+TimString,out tim))
            {
                mySD.nachricht("Fehlerhaftes Format der Uhrzeit\n\r", "Fehler 40");
                MT_uhrzeit.Focus();
                return;
            }
            mySD.Cursor = Cursors.WaitCursor;
            if (!mySD.connect(false))
            {
                mySD.Cursor = Cursors.Default;
                return;
            }
            mySD.Cursor = Cursors.Default;
            // A time inside daylight saving time is sent one hour earlier. For example, 14:05 in
            // summer is sent as "$13:05".
            if (tim.IsDaylightSavingTime()) { tim = tim.AddHours(-1); }
            string hour = "00" + tim.Hour.ToString();
            // Keeps the last two digits: hour 7 gives "007" and then "07".
            hour = hour.Substring(hour.Length - 2, 2);
            string minute = "00" + tim.Minute .ToString();
            minute = minute.Substring(minute.Length - 2, 2);
            string cmd = ('$' + hour + ':' + minute);
            // No reply is read for the time command.
            mySD.sendComand(cmd);
            mySD.getSerialLine().Close();
        }

        private void BT_DatumSetzen_Click(object sender, EventArgs e)
        {
            mySD.Cursor = Cursors.WaitCursor;
            if (!mySD.connect(false))
            {
                mySD.Cursor = Cursors.Default;
                return;
            }
            mySD.Cursor = Cursors.Default;
            //get raw date before off/on daylightsaving
            char[] chars = { '\r' }; 
            // Write errors are ignored here; a failure surfaces as the read failure below.
            try{mySD.getSerialLine().Write(chars,0,chars.Length);}
            catch (Exception){ }

            string line="";
            try{line = mySD.getSerialLine().ReadLine();}
            catch (Exception){ mySD.getSerialLine().Close(); mySD.nachricht("Datum setzen fehlgeschlagen\n\r", "Fehler 39"); return; }

            // Skips past " - V", then finds the next " - " and points just after it. For example,
            // " - V" at 10 and the next " - " at 20 give index 23, and the time is then read from
            // characters 31 to 38.
            int index = line.IndexOf(" - ",line.IndexOf(" - V")+4) + 3;
            string inputString = DT_datum.Value.ToShortDateString();
            // Joined to the picker date with no separator.
            inputString = inputString + line.Substring(index + 8, 8);
            DateTime dateTime = new DateTime();
            if (!DateTime.TryParse(inputString, out dateTime))
            {
                mySD.getSerialLine().Close();
                mySD.nachricht("Fehlerhafte Rückmeldung vom Lauflicht\n\r" + line, "Fehler 40");
                return;
            }
            // Midnight hours in daylight saving time belong to the previous day once shifted back
            // an hour, matching the one-hour shift in BT_zeitSetzen_Click.
            if ((dateTime.Hour == 0)&&(dateTime.IsDaylightSavingTime())) 
            { 
                dateTime = dateTime.AddDays(-1);
            }
            // A fixed format, so the century cut below works under any culture.
            string DatString = dateTime.ToString("dd.MM.yyyy");
            // Drops the century: 23.03.2007 becomes "%23.03.07".
            string cmd = ('%' + DatString.Substring(0, 6) + DatString.Substring(8, 2));
            mySD.sendComand(cmd);
            mySD.getSerialLine().Close();
        }

        private void BT_auslesen_Click(object sender, EventArgs e)
        {
        }

        private void MT_uhrzeit_Leave(object sender, EventArgs e)
        {
        }

        private void BT_UpdateTime_Click(object sender, EventArgs e)
        {
            DateTime tim = DateTime.Now;
            MT_uhrzeit.Text = tim.ToShortTimeString();
        }

        private void BT_refresh_Click(object sender, EventArgs e)
        {
            refresh_state(false);
        }
        /// <summary>
        /// silent is passed to connect. The fields are cleared first, so any early return leaves
        /// them empty.
        /// </summary>
        public void refresh_state(bool silent)
        {

            TB_status_Typ.Text = "";
            TB_status_Version.Text = "";
            TB_status_DateTime.Text = "";

            mySD.Cursor = Cursors.WaitCursor;
            if (!mySD.connect(silent))
            {
                mySD.Cursor = Cursors.Default;
                return;
            }
            mySD.Cursor = Cursors.Default;
            //raw date read
            char[] chars = { '\r' };
            try { mySD.getSerialLine().Write(chars, 0, chars.Length); }
            catch (Exception) { mySD.getSerialLine().Close(); return; }

            string line = "";
            try { line = mySD.getSerialLine().ReadLine(); }
            catch (Exception) { mySD.getSerialLine().Close(); return; }

            // The reply is split on " - " separators. For example, "A - B - C - D" gives Typ "A",
            // Version "B" and date/time "C".
            int ind0 = line.IndexOf(" - ", 1);
            TB_status_Typ.Text = line.Substring(0, ind0); 

            int ind1 = line.IndexOf(" - ", ind0 + 3);
            TB_status_Version.Text = line.Substring(ind0 + 3, ind1 - ind0 - 3);

            int ind2 = line.IndexOf(" - ", ind1 + 3);
            // A "(" after the version marks a summer/winter tag. The date/time then ends one
            // character before it, dropping the preceding space.
            int summer = line.IndexOf("(",ind1 + 3);

            int pos_summer = -1;
            int pos_winter = -1;

            if (summer > 0)
            {
                TB_status_DateTime.Text = line.Substring(ind1 + 3, summer - ind1 - 4);
                pos_summer = line.IndexOf("(S)", 1);
                pos_winter = line.IndexOf("(W)", 1);
            }
            else
            {
                TB_status_DateTime.Text = line.Substring(ind1 + 3, ind2 - ind1 - 3);
            
            }
            LB_SummerWinter.Text = "";

            // "(S)" takes precedence over "(W)". Without either tag, the label stays empty.
            if (pos_summer != -1)
            {
                LB_SummerWinter.Text = "Sommerzeit";
            }
            else if (pos_winter != -1)
            {
                LB_SummerWinter.Text = "Normalzeit (Winterzeit)";

            }

            // Errors while closing are ignored.
            try
            { mySD.getSerialLine().Close(); }
            catch (Exception) { }


        }

        /// <summary>
        /// Only the three status boxes are cleared; the time and date inputs keep their values.
        /// </summary>
        private void EinstellungenDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            TB_status_Typ.Text = "";
            TB_status_Version.Text = "";
            TB_status_DateTime.Text = "";

        }



    }
}
