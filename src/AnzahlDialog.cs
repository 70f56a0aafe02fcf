/*
 * Asks for a whole number, prefilled with a caller-supplied preset. When OK is clicked the text is
 * parsed into _count, and the caller reads it through count after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace JalmeRia
{
    public partial class AnzahlDialog : Form
    {
        int _count;

        public int count{
        get{return _count;}
         }
        public AnzahlDialog(int preset)
        {
            InitializeComponent();
            TB_anzahl.Text = preset.ToString();
            TB_anzahl.SelectAll();
            TB_anzahl.Focus();                 
        }



        /// <summary>
        /// Runs before the form closes, because BT_OK carries DialogResult.OK. Cancel skips it,
        /// leaving _count at 0 on a fresh dialog. Text like "abc" or "" yields 0.
        /// </summary>
        private void BT_OK_Click(object sender, EventArgs e)
        {
            if (!Int32.TryParse(TB_anzahl.Text,out _count))
            {
                _count = 0;
            }
        }

        private void TB_anzahl_Click(object sender, EventArgs e)
        {
            TB_anzahl.SelectAll();
            TB_anzahl.Focus();
        }


    }
}
