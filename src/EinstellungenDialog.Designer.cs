namespace JalmeRia
{
    partial class EinstellungenDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EinstellungenDialog));
            this.BT_zeitSetzen = new System.Windows.Forms.Button();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.BT_DatumSetzen = new System.Windows.Forms.Button();
            this.BT_auslesen = new System.Windows.Forms.Button();
            this.DT_datum = new System.Windows.Forms.DateTimePicker();
            this.MT_uhrzeit = new System.Windows.Forms.MaskedTextBox();
            this.BT_reset = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.GB_Uhrzeit = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.BT_UpdateTime = new System.Windows.Forms.Button();
            this.GB_Datum = new System.Windows.Forms.GroupBox();
            this.GB_Lauflicht = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.GB_Status = new System.Windows.Forms.GroupBox();
            this.LB_Version = new System.Windows.Forms.Label();
            this.LB_DateTime = new System.Windows.Forms.Label();
            this.LB_Typ = new System.Windows.Forms.Label();
            this.TB_status_DateTime = new System.Windows.Forms.TextBox();
            this.LB_SummerWinter = new System.Windows.Forms.Label();
            this.TB_status_Version = new System.Windows.Forms.TextBox();
            this.TB_status_Typ = new System.Windows.Forms.TextBox();
            this.BT_refresh = new System.Windows.Forms.Button();
            this.GB_Betriebsstunden = new System.Windows.Forms.GroupBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.flowLayoutPanel1.SuspendLayout();
            this.GB_Uhrzeit.SuspendLayout();
            this.GB_Datum.SuspendLayout();
            this.GB_Lauflicht.SuspendLayout();
            this.GB_Status.SuspendLayout();
            this.GB_Betriebsstunden.SuspendLayout();
            this.SuspendLayout();
            // 
            // BT_zeitSetzen
            // 
            this.BT_zeitSetzen.Location = new System.Drawing.Point(165, 17);
            this.BT_zeitSetzen.Name = "BT_zeitSetzen";
            this.BT_zeitSetzen.Size = new System.Drawing.Size(75, 23);
            this.BT_zeitSetzen.TabIndex = 2;
            this.BT_zeitSetzen.Text = "Setzen";
            this.BT_zeitSetzen.UseVisualStyleBackColor = true;
            this.BT_zeitSetzen.Click += new System.EventHandler(this.BT_zeitSetzen_Click);
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textBox2.Location = new System.Drawing.Point(9, 21);
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            this.textBox2.Size = new System.Drawing.Size(100, 20);
            this.textBox2.TabIndex = 13;
            this.textBox2.Visible = false;
            // 
            // BT_DatumSetzen
            // 
            this.BT_DatumSetzen.Location = new System.Drawing.Point(165, 18);
            this.BT_DatumSetzen.Name = "BT_DatumSetzen";
            this.BT_DatumSetzen.Size = new System.Drawing.Size(75, 23);
            this.BT_DatumSetzen.TabIndex = 1;
            this.BT_DatumSetzen.Text = "Setzen";
            this.BT_DatumSetzen.UseVisualStyleBackColor = true;
            this.BT_DatumSetzen.Click += new System.EventHandler(this.BT_DatumSetzen_Click);
            // 
            // BT_auslesen
            // 
            this.BT_auslesen.Enabled = false;
            this.BT_auslesen.Location = new System.Drawing.Point(165, 18);
            this.BT_auslesen.Name = "BT_auslesen";
            this.BT_auslesen.Size = new System.Drawing.Size(75, 23);
            this.BT_auslesen.TabIndex = 0;
            this.BT_auslesen.Text = "Auslesen";
            this.BT_auslesen.UseVisualStyleBackColor = true;
            this.BT_auslesen.Visible = false;
            this.BT_auslesen.Click += new System.EventHandler(this.BT_auslesen_Click);
            // 
            // DT_datum
            // 
            this.DT_datum.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DT_datum.Location = new System.Drawing.Point(9, 19);
            this.DT_datum.Name = "DT_datum";
            this.DT_datum.Size = new System.Drawing.Size(100, 20);
            this.DT_datum.TabIndex = 0;
            this.DT_datum.Value = new System.DateTime(2007, 3, 23, 0, 0, 0, 0);
            // 
            // MT_uhrzeit
            // 
            this.MT_uhrzeit.AsciiOnly = true;
            this.MT_uhrzeit.BeepOnError = true;
            this.MT_uhrzeit.Location = new System.Drawing.Point(9, 19);
            this.MT_uhrzeit.Mask = "90:00";
            this.MT_uhrzeit.Name = "MT_uhrzeit";
            this.MT_uhrzeit.Size = new System.Drawing.Size(42, 20);
            this.MT_uhrzeit.TabIndex = 0;
            this.MT_uhrzeit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.MT_uhrzeit.ValidatingType = typeof(System.DateTime);
            this.MT_uhrzeit.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.MT_uhrzeit_MaskInputRejected);
            this.MT_uhrzeit.Leave += new System.EventHandler(this.MT_uhrzeit_Leave);
            // 
            // BT_reset
            // 
            this.BT_reset.Location = new System.Drawing.Point(165, 16);
            this.BT_reset.Name = "BT_reset";
            this.BT_reset.Size = new System.Drawing.Size(75, 23);
            this.BT_reset.TabIndex = 0;
            this.BT_reset.Text = "Reset";
            this.BT_reset.UseVisualStyleBackColor = true;
            this.BT_reset.Click += new System.EventHandler(this.BT_reset_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.GB_Uhrzeit);
            this.flowLayoutPanel1.Controls.Add(this.GB_Datum);
            this.flowLayoutPanel1.Controls.Add(this.GB_Lauflicht);
            this.flowLayoutPanel1.Controls.Add(this.GB_Status);
            this.flowLayoutPanel1.Controls.Add(this.GB_Betriebsstunden);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(252, 315);
            this.flowLayoutPanel1.TabIndex = 21;
            // 
            // GB_Uhrzeit
            // 
            this.GB_Uhrzeit.Controls.Add(this.label2);
            this.GB_Uhrzeit.Controls.Add(this.BT_UpdateTime);
            this.GB_Uhrzeit.Controls.Add(this.MT_uhrzeit);
            this.GB_Uhrzeit.Controls.Add(this.BT_zeitSetzen);
            this.GB_Uhrzeit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.GB_Uhrzeit.Location = new System.Drawing.Point(3, 3);
            this.GB_Uhrzeit.Name = "GB_Uhrzeit";
            this.GB_Uhrzeit.Size = new System.Drawing.Size(246, 77);
            this.GB_Uhrzeit.TabIndex = 0;
            this.GB_Uhrzeit.TabStop = false;
            this.GB_Uhrzeit.Text = "Uhrzeit";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(9, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(231, 30);
            this.label2.TabIndex = 3;
            this.label2.Text = "Der Klick auf [Setzen] setzt Stunde und Minute laut Vorgabe und die Sekunden auf " +
                "\'00\'.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BT_UpdateTime
            // 
            this.BT_UpdateTime.Location = new System.Drawing.Point(52, 19);
            this.BT_UpdateTime.Margin = new System.Windows.Forms.Padding(0);
            this.BT_UpdateTime.Name = "BT_UpdateTime";
            this.BT_UpdateTime.Size = new System.Drawing.Size(57, 20);
            this.BT_UpdateTime.TabIndex = 1;
            this.BT_UpdateTime.Text = "jetzt";
            this.BT_UpdateTime.UseVisualStyleBackColor = true;
            this.BT_UpdateTime.Click += new System.EventHandler(this.BT_UpdateTime_Click);
            // 
            // GB_Datum
            // 
            this.GB_Datum.Controls.Add(this.BT_DatumSetzen);
            this.GB_Datum.Controls.Add(this.DT_datum);
            this.GB_Datum.Location = new System.Drawing.Point(3, 86);
            this.GB_Datum.Name = "GB_Datum";
            this.GB_Datum.Size = new System.Drawing.Size(246, 52);
            this.GB_Datum.TabIndex = 22;
            this.GB_Datum.TabStop = false;
            this.GB_Datum.Text = "Datum";
            // 
            // GB_Lauflicht
            // 
            this.GB_Lauflicht.Controls.Add(this.label1);
            this.GB_Lauflicht.Controls.Add(this.BT_reset);
            this.GB_Lauflicht.Location = new System.Drawing.Point(3, 144);
            this.GB_Lauflicht.Name = "GB_Lauflicht";
            this.GB_Lauflicht.Size = new System.Drawing.Size(246, 52);
            this.GB_Lauflicht.TabIndex = 23;
            this.GB_Lauflicht.TabStop = false;
            this.GB_Lauflicht.Text = "Lauflicht";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 26);
            this.label1.TabIndex = 1;
            this.label1.Text = "Alle Daten im Lauflicht  unwiderruflich löschen!";
            // 
            // GB_Status
            // 
            this.GB_Status.Controls.Add(this.LB_Version);
            this.GB_Status.Controls.Add(this.LB_DateTime);
            this.GB_Status.Controls.Add(this.LB_Typ);
            this.GB_Status.Controls.Add(this.TB_status_DateTime);
            this.GB_Status.Controls.Add(this.LB_SummerWinter);
            this.GB_Status.Controls.Add(this.TB_status_Version);
            this.GB_Status.Controls.Add(this.TB_status_Typ);
            this.GB_Status.Controls.Add(this.BT_refresh);
            this.GB_Status.Location = new System.Drawing.Point(3, 202);
            this.GB_Status.Name = "GB_Status";
            this.GB_Status.Size = new System.Drawing.Size(246, 110);
            this.GB_Status.TabIndex = 14;
            this.GB_Status.TabStop = false;
            this.GB_Status.Text = "Status";
            // 
            // LB_Version
            // 
            this.LB_Version.AutoSize = true;
            this.LB_Version.Location = new System.Drawing.Point(6, 62);
            this.LB_Version.Name = "LB_Version";
            this.LB_Version.Size = new System.Drawing.Size(42, 13);
            this.LB_Version.TabIndex = 16;
            this.LB_Version.Text = "Version";
            // 
            // LB_DateTime
            // 
            this.LB_DateTime.AutoSize = true;
            this.LB_DateTime.Location = new System.Drawing.Point(124, 19);
            this.LB_DateTime.Name = "LB_DateTime";
            this.LB_DateTime.Size = new System.Drawing.Size(76, 13);
            this.LB_DateTime.TabIndex = 16;
            this.LB_DateTime.Text = "Datum/Uhrzeit";
            // 
            // LB_Typ
            // 
            this.LB_Typ.AutoSize = true;
            this.LB_Typ.Location = new System.Drawing.Point(6, 19);
            this.LB_Typ.Name = "LB_Typ";
            this.LB_Typ.Size = new System.Drawing.Size(25, 13);
            this.LB_Typ.TabIndex = 16;
            this.LB_Typ.Text = "Typ";
            // 
            // TB_status_DateTime
            // 
            this.TB_status_DateTime.BackColor = System.Drawing.SystemColors.Window;
            this.TB_status_DateTime.Location = new System.Drawing.Point(127, 35);
            this.TB_status_DateTime.Name = "TB_status_DateTime";
            this.TB_status_DateTime.ReadOnly = true;
            this.TB_status_DateTime.Size = new System.Drawing.Size(113, 20);
            this.TB_status_DateTime.TabIndex = 15;
            // 
            // LB_SummerWinter
            // 
            this.LB_SummerWinter.AutoSize = true;
            this.LB_SummerWinter.Location = new System.Drawing.Point(124, 56);
            this.LB_SummerWinter.Name = "LB_SummerWinter";
            this.LB_SummerWinter.Size = new System.Drawing.Size(0, 13);
            this.LB_SummerWinter.TabIndex = 17;
            // 
            // TB_status_Version
            // 
            this.TB_status_Version.BackColor = System.Drawing.SystemColors.Window;
            this.TB_status_Version.Location = new System.Drawing.Point(9, 78);
            this.TB_status_Version.Name = "TB_status_Version";
            this.TB_status_Version.ReadOnly = true;
            this.TB_status_Version.Size = new System.Drawing.Size(100, 20);
            this.TB_status_Version.TabIndex = 14;
            // 
            // TB_status_Typ
            // 
            this.TB_status_Typ.BackColor = System.Drawing.SystemColors.Window;
            this.TB_status_Typ.Location = new System.Drawing.Point(9, 35);
            this.TB_status_Typ.Name = "TB_status_Typ";
            this.TB_status_Typ.ReadOnly = true;
            this.TB_status_Typ.Size = new System.Drawing.Size(100, 20);
            this.TB_status_Typ.TabIndex = 13;
            // 
            // BT_refresh
            // 
            this.BT_refresh.Location = new System.Drawing.Point(165, 76);
            this.BT_refresh.Name = "BT_refresh";
            this.BT_refresh.Size = new System.Drawing.Size(75, 23);
            this.BT_refresh.TabIndex = 0;
            this.BT_refresh.Text = "Aktualisieren";
            this.BT_refresh.UseVisualStyleBackColor = true;
            this.BT_refresh.Click += new System.EventHandler(this.BT_refresh_Click);
            // 
            // GB_Betriebsstunden
            // 
            this.GB_Betriebsstunden.Controls.Add(this.textBox2);
            this.GB_Betriebsstunden.Controls.Add(this.BT_auslesen);
            this.GB_Betriebsstunden.Location = new System.Drawing.Point(3, 318);
            this.GB_Betriebsstunden.Name = "GB_Betriebsstunden";
            this.GB_Betriebsstunden.Size = new System.Drawing.Size(246, 52);
            this.GB_Betriebsstunden.TabIndex = 1;
            this.GB_Betriebsstunden.TabStop = false;
            this.GB_Betriebsstunden.Text = "Betriebsstunden";
            this.GB_Betriebsstunden.Visible = false;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.textBox1.Location = new System.Drawing.Point(9, 21);
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 13;
            this.textBox1.Visible = false;
            // 
            // button1
            // 
            this.button1.Enabled = false;
            this.button1.Location = new System.Drawing.Point(115, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Auslesen";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // EinstellungenDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(252, 315);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(258, 341);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(258, 341);
            this.Name = "EinstellungenDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EinstellungenDialog_FormClosing);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.GB_Uhrzeit.ResumeLayout(false);
            this.GB_Uhrzeit.PerformLayout();
            this.GB_Datum.ResumeLayout(false);
            this.GB_Lauflicht.ResumeLayout(false);
            this.GB_Status.ResumeLayout(false);
            this.GB_Status.PerformLayout();
            this.GB_Betriebsstunden.ResumeLayout(false);
            this.GB_Betriebsstunden.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BT_zeitSetzen;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Button BT_DatumSetzen;
        private System.Windows.Forms.Button BT_auslesen;
        private System.Windows.Forms.DateTimePicker DT_datum;
        private System.Windows.Forms.MaskedTextBox MT_uhrzeit;
        private System.Windows.Forms.Button BT_reset;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox GB_Uhrzeit;
        private System.Windows.Forms.GroupBox GB_Datum;
        private System.Windows.Forms.GroupBox GB_Betriebsstunden;
        private System.Windows.Forms.GroupBox GB_Lauflicht;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button BT_UpdateTime;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.GroupBox GB_Status;
        private System.Windows.Forms.TextBox TB_status_Typ;
        private System.Windows.Forms.Button BT_refresh;
        private System.Windows.Forms.TextBox TB_status_DateTime;
        private System.Windows.Forms.TextBox TB_status_Version;
        private System.Windows.Forms.Label LB_Version;
        private System.Windows.Forms.Label LB_DateTime;
        private System.Windows.Forms.Label LB_Typ;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label LB_SummerWinter;
    }
}
