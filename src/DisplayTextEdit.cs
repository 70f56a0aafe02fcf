/*
 * Edits one memory's text. The constructor only keeps the name and text, so init must run before
 * the dialog is shown to put them into the controls and build the pictogram buttons; getText then
 * reads the box back as edited.
 */
using System;
using System.Windows.Forms;

namespace JalmeRia
{
    /// <summary>
    /// Editor for one memory text in its tag form. The pictogram buttons insert &lt;GRAFIKn&gt;
    /// at the cursor.
    /// </summary>
    public partial class DisplayTextEdit : Form
    {
        private String name;
        private String text;

        public DisplayTextEdit(String name, String text)
        {
            InitializeComponent();
            this.name = name;
            this.text = text;
        }

        public void init()
        {
            LB_name.Text = "Speicher: " + name;
            TB_text.Text = text;
            // The cursor starts after the text, so a pictogram inserted right away lands at the
            // end.
            TB_text.SelectionStart = TB_text.Text.Length;
            // Clearing first lets init run again without doubling the buttons.
            FP_grafik.Controls.Clear();
            for (int no = 0; no < Grafik.grafiken.Length; no++)
            {
                Button bt = new Button();
                bt.Image = Grafik.grafik(no);
                bt.Text = no.ToString();
                bt.TextImageRelation = TextImageRelation.ImageBeforeText;
                bt.Size = new System.Drawing.Size(48, 26);
                // The index kept in Tag is the number BT_grafik_Click writes into the tag.
                bt.Tag = no;
                bt.Click += new EventHandler(BT_grafik_Click);
                toolTip1.SetToolTip(bt, "Grafik " + no + " einfügen");
                FP_grafik.Controls.Add(bt);
            }
        }

        public String getText()
        {
            return TB_text.Text;
        }

        private void BT_grafik_Click(object sender, EventArgs e)
        {
            // SelectedText replaces a selection, or inserts at the cursor when there is none;
            // focus goes back to the box so typing continues there.
            TB_text.SelectedText = "<GRAFIK" + ((Button)sender).Tag + ">";
            TB_text.Focus();
        }
    }
}
