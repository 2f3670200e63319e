/*
 * A small top-most tool window whose single check box mirrors the user-scoped ActivePPT setting;
 * the constructor loads the stored value into it, then every toggle writes and saves the setting.
 */
using System;
using System.Windows.Forms;

namespace LightPen3_Lite
{
    /// <summary>
    /// Settings window. EDIppt looks for a window with this title while it polls.
    /// </summary>
    public class Setting : System.Windows.Forms.Form
    {
        public CheckBox chk_ActivePPT;

        public Setting()
        {
            InitializeComponent();
            chk_ActivePPT.Checked = Properties.Settings.Default.ActivePPT;
            // Hooked only after the stored value is loaded, so that load does not fire the handler
            // and save the value straight back.
            this.chk_ActivePPT.CheckedChanged += new System.EventHandler(this.chk_ActivePPT_CheckedChanged);
        }

        private void InitializeComponent()
        {
            this.chk_ActivePPT = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chk_ActivePPT
            // 
            this.chk_ActivePPT.AutoSize = true;
            this.chk_ActivePPT.Location = new System.Drawing.Point(12, 12);
            this.chk_ActivePPT.Name = "chk_ActivePPT";
            this.chk_ActivePPT.Text = "Slide-show toolbar";
            // 
            // Setting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 45);
            this.Controls.Add(this.chk_ActivePPT);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Setting";
            this.Text = "Setting";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Saved at once, so EDIppt's next poll reads the new value.
        private void chk_ActivePPT_CheckedChanged(object sender, EventArgs e)
        {
            Properties.Settings.Default.ActivePPT = chk_ActivePPT.Checked;
            Properties.Settings.Default.Save();
        }
    }
}
