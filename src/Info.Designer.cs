namespace JalmeRia
{
    partial class Info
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
            this.LB_name = new System.Windows.Forms.Label();
            this.LB_version = new System.Windows.Forms.Label();
            this.LB_publisher = new System.Windows.Forms.Label();
            this.BT_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // LB_name
            // 
            this.LB_name.AutoSize = true;
            this.LB_name.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LB_name.Location = new System.Drawing.Point(12, 12);
            this.LB_name.Name = "LB_name";
            this.LB_name.Size = new System.Drawing.Size(80, 20);
            this.LB_name.TabIndex = 0;
            // 
            // LB_version
            // 
            this.LB_version.AutoSize = true;
            this.LB_version.Location = new System.Drawing.Point(13, 42);
            this.LB_version.Name = "LB_version";
            this.LB_version.Size = new System.Drawing.Size(42, 13);
            this.LB_version.TabIndex = 1;
            // 
            // LB_publisher
            // 
            this.LB_publisher.AutoSize = true;
            this.LB_publisher.Location = new System.Drawing.Point(13, 62);
            this.LB_publisher.Name = "LB_publisher";
            this.LB_publisher.Size = new System.Drawing.Size(40, 13);
            this.LB_publisher.TabIndex = 2;
            // 
            // BT_OK
            // 
            this.BT_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BT_OK.Location = new System.Drawing.Point(157, 88);
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.Size = new System.Drawing.Size(75, 23);
            this.BT_OK.TabIndex = 3;
            this.BT_OK.Text = "OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            // 
            // Info
            // 
            this.AcceptButton = this.BT_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BT_OK;
            this.ClientSize = new System.Drawing.Size(244, 123);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.LB_publisher);
            this.Controls.Add(this.LB_version);
            this.Controls.Add(this.LB_name);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Info";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label LB_name;
        private System.Windows.Forms.Label LB_version;
        private System.Windows.Forms.Label LB_publisher;
        private System.Windows.Forms.Button BT_OK;
    }
}
