namespace LightPen3_Lite
{
    partial class EDIppt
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EDIppt));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.btnPPTrecoder = new System.Windows.Forms.Button();
            this.btnPPThide = new System.Windows.Forms.Button();
            this.btnPPTgoto = new System.Windows.Forms.Button();
            this.btnPPTexit = new System.Windows.Forms.Button();
            this.btnPPTcleanall = new System.Windows.Forms.Button();
            this.btnPPTchangeSide = new System.Windows.Forms.Button();
            this.btnPPTeraser = new System.Windows.Forms.Button();
            this.btnPPTmouseRKey = new System.Windows.Forms.Button();
            this.btnPPTmouse = new System.Windows.Forms.Button();
            this.btnPPTpen = new System.Windows.Forms.Button();
            this.btnPPTpgdn = new System.Windows.Forms.Button();
            this.btnPPTpgup = new System.Windows.Forms.Button();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitPPTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pollingTimer = new System.Windows.Forms.Timer(this.components);
            this.Pentimer = new System.Windows.Forms.Timer(this.components);
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.AutoSize = true;
            this.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.Panel1.Controls.Add(this.btnPPTrecoder);
            this.Panel1.Controls.Add(this.btnPPThide);
            this.Panel1.Controls.Add(this.btnPPTgoto);
            this.Panel1.Controls.Add(this.btnPPTexit);
            this.Panel1.Controls.Add(this.btnPPTcleanall);
            this.Panel1.Controls.Add(this.btnPPTchangeSide);
            this.Panel1.Controls.Add(this.btnPPTeraser);
            this.Panel1.Controls.Add(this.btnPPTmouseRKey);
            this.Panel1.Controls.Add(this.btnPPTmouse);
            this.Panel1.Controls.Add(this.btnPPTpen);
            this.Panel1.Controls.Add(this.btnPPTpgdn);
            this.Panel1.Controls.Add(this.btnPPTpgup);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.Panel1.Location = new System.Drawing.Point(674, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(54, 768);
            this.Panel1.TabIndex = 1;
            // 
            // btnPPTrecoder
            // 
            this.btnPPTrecoder.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnPPTrecoder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTrecoder.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTrecoder.Image")));
            this.btnPPTrecoder.Location = new System.Drawing.Point(19, 479);
            this.btnPPTrecoder.Name = "btnPPTrecoder";
            this.btnPPTrecoder.Size = new System.Drawing.Size(32, 32);
            this.btnPPTrecoder.TabIndex = 23;
            this.btnPPTrecoder.TabStop = false;
            this.btnPPTrecoder.UseVisualStyleBackColor = false;
            this.btnPPTrecoder.Visible = false;
            this.btnPPTrecoder.Click += new System.EventHandler(this.btnPPTrecoder_Click);
            // 
            // btnPPThide
            // 
            this.btnPPThide.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnPPThide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPThide.Image = ((System.Drawing.Image)(resources.GetObject("btnPPThide.Image")));
            this.btnPPThide.Location = new System.Drawing.Point(19, 61);
            this.btnPPThide.Name = "btnPPThide";
            this.btnPPThide.Size = new System.Drawing.Size(32, 32);
            this.btnPPThide.TabIndex = 22;
            this.btnPPThide.TabStop = false;
            this.btnPPThide.UseVisualStyleBackColor = false;
            this.btnPPThide.Click += new System.EventHandler(this.btnPPThide_Click);
            // 
            // btnPPTgoto
            // 
            this.btnPPTgoto.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnPPTgoto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTgoto.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTgoto.Image")));
            this.btnPPTgoto.Location = new System.Drawing.Point(19, 403);
            this.btnPPTgoto.Name = "btnPPTgoto";
            this.btnPPTgoto.Size = new System.Drawing.Size(32, 32);
            this.btnPPTgoto.TabIndex = 20;
            this.btnPPTgoto.TabStop = false;
            this.btnPPTgoto.UseVisualStyleBackColor = false;
            this.btnPPTgoto.Click += new System.EventHandler(this.btnPPTgoto_Click);
            // 
            // btnPPTexit
            // 
            this.btnPPTexit.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnPPTexit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTexit.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTexit.Image")));
            this.btnPPTexit.Location = new System.Drawing.Point(19, 441);
            this.btnPPTexit.Name = "btnPPTexit";
            this.btnPPTexit.Size = new System.Drawing.Size(32, 32);
            this.btnPPTexit.TabIndex = 2;
            this.btnPPTexit.TabStop = false;
            this.btnPPTexit.UseVisualStyleBackColor = false;
            this.btnPPTexit.Click += new System.EventHandler(this.btnPPTexit_Click);
            // 
            // btnPPTcleanall
            // 
            this.btnPPTcleanall.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnPPTcleanall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTcleanall.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTcleanall.Image")));
            this.btnPPTcleanall.Location = new System.Drawing.Point(19, 289);
            this.btnPPTcleanall.Name = "btnPPTcleanall";
            this.btnPPTcleanall.Size = new System.Drawing.Size(32, 32);
            this.btnPPTcleanall.TabIndex = 19;
            this.btnPPTcleanall.TabStop = false;
            this.btnPPTcleanall.UseVisualStyleBackColor = false;
            this.btnPPTcleanall.Click += new System.EventHandler(this.btnPPTcleanall_Click);
            // 
            // btnPPTchangeSide
            // 
            this.btnPPTchangeSide.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnPPTchangeSide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTchangeSide.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTchangeSide.Image")));
            this.btnPPTchangeSide.Location = new System.Drawing.Point(19, 99);
            this.btnPPTchangeSide.Name = "btnPPTchangeSide";
            this.btnPPTchangeSide.Size = new System.Drawing.Size(32, 32);
            this.btnPPTchangeSide.TabIndex = 21;
            this.btnPPTchangeSide.TabStop = false;
            this.btnPPTchangeSide.UseVisualStyleBackColor = false;
            this.btnPPTchangeSide.Click += new System.EventHandler(this.btnPPTchangeSide_Click);
            // 
            // btnPPTeraser
            // 
            this.btnPPTeraser.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnPPTeraser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTeraser.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTeraser.Image")));
            this.btnPPTeraser.Location = new System.Drawing.Point(19, 251);
            this.btnPPTeraser.Name = "btnPPTeraser";
            this.btnPPTeraser.Size = new System.Drawing.Size(32, 32);
            this.btnPPTeraser.TabIndex = 18;
            this.btnPPTeraser.TabStop = false;
            this.btnPPTeraser.UseVisualStyleBackColor = false;
            this.btnPPTeraser.Click += new System.EventHandler(this.btnPPTeraser_Click);
            // 
            // btnPPTmouseRKey
            // 
            this.btnPPTmouseRKey.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnPPTmouseRKey.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTmouseRKey.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTmouseRKey.Image")));
            this.btnPPTmouseRKey.Location = new System.Drawing.Point(19, 175);
            this.btnPPTmouseRKey.Name = "btnPPTmouseRKey";
            this.btnPPTmouseRKey.Size = new System.Drawing.Size(32, 32);
            this.btnPPTmouseRKey.TabIndex = 16;
            this.btnPPTmouseRKey.TabStop = false;
            this.btnPPTmouseRKey.UseVisualStyleBackColor = false;
            this.btnPPTmouseRKey.Click += new System.EventHandler(this.btnPPTmouseRKey_Click);
            // 
            // btnPPTmouse
            // 
            this.btnPPTmouse.BackColor = System.Drawing.Color.FromArgb(128, 255, 128);
            this.btnPPTmouse.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTmouse.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTmouse.Image")));
            this.btnPPTmouse.Location = new System.Drawing.Point(19, 137);
            this.btnPPTmouse.Name = "btnPPTmouse";
            this.btnPPTmouse.Size = new System.Drawing.Size(32, 32);
            this.btnPPTmouse.TabIndex = 15;
            this.btnPPTmouse.TabStop = false;
            this.btnPPTmouse.UseVisualStyleBackColor = false;
            this.btnPPTmouse.Click += new System.EventHandler(this.btnPPTmouse_Click);
            // 
            // btnPPTpen
            // 
            this.btnPPTpen.BackColor = System.Drawing.Color.FromArgb(255, 255, 128);
            this.btnPPTpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTpen.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTpen.Image")));
            this.btnPPTpen.Location = new System.Drawing.Point(19, 213);
            this.btnPPTpen.Name = "btnPPTpen";
            this.btnPPTpen.Size = new System.Drawing.Size(32, 32);
            this.btnPPTpen.TabIndex = 14;
            this.btnPPTpen.TabStop = false;
            this.btnPPTpen.UseVisualStyleBackColor = false;
            this.btnPPTpen.Click += new System.EventHandler(this.btnPPTpen_Click);
            // 
            // btnPPTpgdn
            // 
            this.btnPPTpgdn.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnPPTpgdn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTpgdn.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTpgdn.Image")));
            this.btnPPTpgdn.Location = new System.Drawing.Point(19, 365);
            this.btnPPTpgdn.Name = "btnPPTpgdn";
            this.btnPPTpgdn.Size = new System.Drawing.Size(32, 32);
            this.btnPPTpgdn.TabIndex = 13;
            this.btnPPTpgdn.TabStop = false;
            this.btnPPTpgdn.UseVisualStyleBackColor = false;
            this.btnPPTpgdn.Click += new System.EventHandler(this.btnPPTpgdn_Click);
            // 
            // btnPPTpgup
            // 
            this.btnPPTpgup.BackColor = System.Drawing.Color.FromArgb(255, 192, 128);
            this.btnPPTpgup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPPTpgup.Image = ((System.Drawing.Image)(resources.GetObject("btnPPTpgup.Image")));
            this.btnPPTpgup.Location = new System.Drawing.Point(19, 327);
            this.btnPPTpgup.Name = "btnPPTpgup";
            this.btnPPTpgup.Size = new System.Drawing.Size(32, 32);
            this.btnPPTpgup.TabIndex = 12;
            this.btnPPTpgup.TabStop = false;
            this.btnPPTpgup.UseVisualStyleBackColor = false;
            this.btnPPTpgup.Click += new System.EventHandler(this.btnPPTpgup_Click);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.settingToolStripMenuItem.Text = "Setting";
            // 
            // ExitPPTToolStripMenuItem
            // 
            this.ExitPPTToolStripMenuItem.Name = "ExitPPTToolStripMenuItem";
            this.ExitPPTToolStripMenuItem.Size = new System.Drawing.Size(32, 19);
            // 
            // pollingTimer
            // 
            this.pollingTimer.Interval = 1000;
            this.pollingTimer.Tick += new System.EventHandler(this.pollingTimer_Tick);
            // 
            // Pentimer
            // 
            this.Pentimer.Interval = 200;
            // 
            // EDIppt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(728, 768);
            this.Controls.Add(this.Panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "EDIppt";
            this.Opacity = 0.7D;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.EDIppt_Load);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.Button btnPPThide;
        internal System.Windows.Forms.Button btnPPTchangeSide;
        internal System.Windows.Forms.Button btnPPTexit;
        internal System.Windows.Forms.Button btnPPTgoto;
        internal System.Windows.Forms.Button btnPPTcleanall;
        internal System.Windows.Forms.Button btnPPTeraser;
        internal System.Windows.Forms.Button btnPPTmouseRKey;
        internal System.Windows.Forms.Button btnPPTmouse;
        internal System.Windows.Forms.Button btnPPTpen;
        internal System.Windows.Forms.Button btnPPTpgdn;
        internal System.Windows.Forms.Button btnPPTpgup;
        internal System.Windows.Forms.Timer pollingTimer;
        internal System.Windows.Forms.ToolStripMenuItem ExitPPTToolStripMenuItem;
        internal System.Windows.Forms.Button btnPPTrecoder;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.Timer Pentimer;
    }
}
