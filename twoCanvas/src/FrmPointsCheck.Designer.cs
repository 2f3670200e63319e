namespace twoCanvas
{
    partial class FrmPointsCheck
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lab_eP = new System.Windows.Forms.Label();
            this.list_eP = new System.Windows.Forms.ListBox();
            this.list_eP2 = new System.Windows.Forms.ListBox();
            this.lab_eP2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lab_eP
            // 
            this.lab_eP.AutoSize = true;
            this.lab_eP.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lab_eP.Location = new System.Drawing.Point(12, 9);
            this.lab_eP.Name = "lab_eP";
            this.lab_eP.Size = new System.Drawing.Size(61, 19);
            this.lab_eP.TabIndex = 0;
            this.lab_eP.Text = "ePoint";
            // 
            // list_eP
            // 
            this.list_eP.FormattingEnabled = true;
            this.list_eP.HorizontalScrollbar = true;
            this.list_eP.ItemHeight = 12;
            this.list_eP.Location = new System.Drawing.Point(16, 31);
            this.list_eP.Name = "list_eP";
            this.list_eP.Size = new System.Drawing.Size(194, 424);
            this.list_eP.TabIndex = 1;
            // 
            // list_eP2
            // 
            this.list_eP2.FormattingEnabled = true;
            this.list_eP2.HorizontalScrollbar = true;
            this.list_eP2.ItemHeight = 12;
            this.list_eP2.Location = new System.Drawing.Point(253, 31);
            this.list_eP2.Name = "list_eP2";
            this.list_eP2.Size = new System.Drawing.Size(194, 424);
            this.list_eP2.TabIndex = 3;
            // 
            // lab_eP2
            // 
            this.lab_eP2.AutoSize = true;
            this.lab_eP2.Font = new System.Drawing.Font("新細明體", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.lab_eP2.Location = new System.Drawing.Point(249, 9);
            this.lab_eP2.Name = "lab_eP2";
            this.lab_eP2.Size = new System.Drawing.Size(71, 19);
            this.lab_eP2.TabIndex = 2;
            this.lab_eP2.Text = "ePoint2";
            // 
            // FrmPointsCheck
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(459, 471);
            this.Controls.Add(this.list_eP2);
            this.Controls.Add(this.lab_eP2);
            this.Controls.Add(this.list_eP);
            this.Controls.Add(this.lab_eP);
            this.Name = "FrmPointsCheck";
            this.Text = "FrmPointsCheck";
            this.Load += new System.EventHandler(this.FrmPointsCheck_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label lab_eP;
        public System.Windows.Forms.ListBox list_eP2;
        public System.Windows.Forms.Label lab_eP2;
        public System.Windows.Forms.ListBox list_eP;
    }
}
