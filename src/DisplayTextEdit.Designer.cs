namespace JalmeRia
{
    partial class DisplayTextEdit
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
            this.components = new System.ComponentModel.Container();
            this.LB_name = new System.Windows.Forms.Label();
            this.TB_text = new System.Windows.Forms.TextBox();
            this.FP_grafik = new System.Windows.Forms.FlowLayoutPanel();
            this.BT_OK = new System.Windows.Forms.Button();
            this.BT_CANCEL = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // LB_name
            // 
            this.LB_name.AutoSize = true;
            this.LB_name.Location = new System.Drawing.Point(9, 9);
            this.LB_name.Name = "LB_name";
            this.LB_name.Size = new System.Drawing.Size(52, 13);
            this.LB_name.TabIndex = 0;
            this.LB_name.Text = "Speicher:";
            // 
            // TB_text
            // 
            this.TB_text.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TB_text.Location = new System.Drawing.Point(12, 28);
            this.TB_text.MaxLength = 32000;
            this.TB_text.Multiline = true;
            this.TB_text.Name = "TB_text";
            this.TB_text.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TB_text.Size = new System.Drawing.Size(536, 100);
            this.TB_text.TabIndex = 1;
            // 
            // FP_grafik
            // 
            this.FP_grafik.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FP_grafik.Location = new System.Drawing.Point(12, 134);
            this.FP_grafik.Name = "FP_grafik";
            this.FP_grafik.Size = new System.Drawing.Size(536, 34);
            this.FP_grafik.TabIndex = 2;
            // 
            // BT_OK
            // 
            this.BT_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BT_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BT_OK.Location = new System.Drawing.Point(12, 174);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(75, 23);
            this.BT_OK.TabIndex = 3;
            this.BT_OK.Text = "OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            // 
            // BT_CANCEL
            // 
            this.BT_CANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BT_CANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BT_CANCEL.Location = new System.Drawing.Point(93, 174);
            this.BT_CANCEL.Name = "BT_CANCEL";
            this.BT_CANCEL.Size = new System.Drawing.Size(75, 23);
            this.BT_CANCEL.TabIndex = 4;
            this.BT_CANCEL.Text = "Abbruch";
            this.BT_CANCEL.UseVisualStyleBackColor = true;
            // 
            // DisplayTextEdit
            // 
            this.AcceptButton = this.BT_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_CANCEL;
            this.ClientSize = new System.Drawing.Size(560, 205);
            this.Controls.Add(this.BT_CANCEL);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.FP_grafik);
            this.Controls.Add(this.TB_text);
            this.Controls.Add(this.LB_name);
            this.MinimizeBox = false;
            this.Name = "DisplayTextEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "SpeicherText editieren";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LB_name;
        private System.Windows.Forms.TextBox TB_text;
        private System.Windows.Forms.FlowLayoutPanel FP_grafik;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.Button BT_CANCEL;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
