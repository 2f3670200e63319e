/*
 * Builds a 41-pixel-wide column of tool buttons and connects some of them to a TransparencyCanvas
 * held in the public canvas field. Checking the mouse button hides the canvas, and checking the
 * red pen sets the canvas colour to red and shows it. The width menu writes its item's number into
 * the canvas's PenWidth, and Save writes the canvas bitmap to a PNG file. The owner must assign
 * canvas before any of these handlers run, because each one dereferences it. On Vista the keyboard
 * button is removed and Exit moves into its slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LightPen3_Lite
{
    /// <summary>
    /// Narrow tool window that stays on top and holds the drawing controls. Its buttons are stacked
    /// 35 pixels apart at x = 3.
    /// </summary>
    public class Toolbar : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read only by the width-button handler; while false, the menu opens to the left of the
        /// button.
        /// </summary>
        public bool IsLeftSide = false;

        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const Int32 CP_NOCLOSE_BUTTON = 0x200;
        
        #region "Control !!"
        public Button btn_Exit;
        public Button btn_Save;
        public Button btn_PgUp;
        public Button btn_PgDn;
        public Button btn_Clear;
        public Button btn_OSK;
        public PictureBox PicColor;
        public Button btn_EditorTool;
        public Button btn_WidthOfPen;
        public ContextMenuStrip contextMenuStrip_Width;
        public ToolStripMenuItem toolStripMenuItem_width_2;
        public ToolStripMenuItem toolStripMenuItem_width_4;
        public ToolStripMenuItem toolStripMenuItem_width_6;
        public ToolStripMenuItem toolStripMenuItem_width_8;
        public ToolStripMenuItem toolStripMenuItem_width_10;
        public Button btn_WhiteBoard;
        public LiteButton.LiteButton btn_Mouse;
        public LiteButton.LiteButton btn_GreenPen;
        public LiteButton.LiteButton btn_BluePen;
        public LiteButton.LiteButton btn_MarkerPen;
        public LiteButton.LiteButton btn_Eraser;
        public LiteButton.LiteButton btn_drawShape;
        public LiteButton.LiteButton btn_RedPen;
        #endregion

        /// <summary>
        /// Captured once in the constructor, so these values do not follow later changes to the
        /// display.
        /// </summary>
        public int screenwidth;
        public int screenheight;
        /// <summary>
        /// Never assigned in this class; the pen, mouse, width and save handlers all need it set
        /// first.
        /// </summary>
        public TransparencyCanvas canvas;

        /// <summary>
        /// The width menu was created with components as its container, so it is disposed here with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The button tops run 8, 43, 78 and so on up to 567, and 567 + 35 plus a 4-pixel margin
        /// gives the client height of 606. All five width items share one Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_WidthOfPen = new System.Windows.Forms.Button();
            this.contextMenuStrip_Width = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_width_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_width_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_width_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_width_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_width_10 = new System.Windows.Forms.ToolStripMenuItem();
            this.btn_RedPen = new LiteButton.LiteButton();
            this.PicColor = new System.Windows.Forms.PictureBox();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            this.btn_EditorTool = new System.Windows.Forms.Button();
            this.btn_PgUp = new System.Windows.Forms.Button();
            this.btn_PgDn = new System.Windows.Forms.Button();
            this.btn_WhiteBoard = new System.Windows.Forms.Button();
            this.btn_OSK = new System.Windows.Forms.Button();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.btn_drawShape = new LiteButton.LiteButton();
            this.btn_Eraser = new LiteButton.LiteButton();
            this.btn_BluePen = new LiteButton.LiteButton();
            this.btn_MarkerPen = new LiteButton.LiteButton();
            this.btn_GreenPen = new LiteButton.LiteButton();
            this.btn_Mouse = new LiteButton.LiteButton();
            this.contextMenuStrip_Width.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_WidthOfPen
            // 
            this.btn_WidthOfPen.Image = global::LightPen3_Lite.Properties.Resources.BTN_PenWidth;
            this.btn_WidthOfPen.Location = new System.Drawing.Point(3, 252);
            this.btn_WidthOfPen.Name = "btn_WidthOfPen";
            this.btn_WidthOfPen.Size = new System.Drawing.Size(35, 35);
            this.btn_WidthOfPen.TabIndex = 29;
            this.btn_WidthOfPen.UseVisualStyleBackColor = true;
            this.btn_WidthOfPen.Click += new System.EventHandler(this.btn_WidthOfPen_Click);
            // 
            // contextMenuStrip_Width
            // 
            this.contextMenuStrip_Width.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_width_2,
            this.toolStripMenuItem_width_4,
            this.toolStripMenuItem_width_6,
            this.toolStripMenuItem_width_8,
            this.toolStripMenuItem_width_10});
            this.contextMenuStrip_Width.Name = "contextMenuStrip_Width";
            this.contextMenuStrip_Width.Size = new System.Drawing.Size(91, 114);
            // 
            // toolStripMenuItem_width_2
            // 
            this.toolStripMenuItem_width_2.Name = "toolStripMenuItem_width_2";
            this.toolStripMenuItem_width_2.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem_width_2.Text = "2";
            this.toolStripMenuItem_width_2.Click += new System.EventHandler(this.toolStripMenuItem_width_Click);
            // 
            // toolStripMenuItem_width_4
            // 
            this.toolStripMenuItem_width_4.Name = "toolStripMenuItem_width_4";
            this.toolStripMenuItem_width_4.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem_width_4.Text = "4";
            this.toolStripMenuItem_width_4.Click += new System.EventHandler(this.toolStripMenuItem_width_Click);
            // 
            // toolStripMenuItem_width_6
            // 
            this.toolStripMenuItem_width_6.Name = "toolStripMenuItem_width_6";
            this.toolStripMenuItem_width_6.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem_width_6.Text = "6";
            this.toolStripMenuItem_width_6.Click += new System.EventHandler(this.toolStripMenuItem_width_Click);
            // 
            // toolStripMenuItem_width_8
            // 
            this.toolStripMenuItem_width_8.Name = "toolStripMenuItem_width_8";
            this.toolStripMenuItem_width_8.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem_width_8.Text = "8";
            this.toolStripMenuItem_width_8.Click += new System.EventHandler(this.toolStripMenuItem_width_Click);
            // 
            // toolStripMenuItem_width_10
            // 
            this.toolStripMenuItem_width_10.Name = "toolStripMenuItem_width_10";
            this.toolStripMenuItem_width_10.Size = new System.Drawing.Size(90, 22);
            this.toolStripMenuItem_width_10.Text = "10";
            this.toolStripMenuItem_width_10.Click += new System.EventHandler(this.toolStripMenuItem_width_Click);
            // 
            // btn_RedPen
            // 
            this.btn_RedPen.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_RedPen.Image = global::LightPen3_Lite.Properties.Resources.BTN_R_Pen;
            this.btn_RedPen.Location = new System.Drawing.Point(3, 43);
            this.btn_RedPen.Name = "btn_RedPen";
            this.btn_RedPen.Size = new System.Drawing.Size(35, 35);
            this.btn_RedPen.TabIndex = 1;
            this.btn_RedPen.UseVisualStyleBackColor = false;
            this.btn_RedPen.CheckedChanged += new System.EventHandler(this.btn_RedPen_CheckedChanged);
            // 
            // PicColor
            // 
            this.PicColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PicColor.Location = new System.Drawing.Point(4, 218);
            this.PicColor.Name = "PicColor";
            this.PicColor.Size = new System.Drawing.Size(33, 33);
            this.PicColor.TabIndex = 23;
            this.PicColor.TabStop = false;
            // 
            // btn_Clear
            // 
            this.btn_Clear.Image = global::LightPen3_Lite.Properties.Resources.BTN_EraserAll;
            this.btn_Clear.Location = new System.Drawing.Point(3, 322);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(35, 35);
            this.btn_Clear.TabIndex = 20;
            this.btn_Clear.UseVisualStyleBackColor = true;
            // 
            // btn_Save
            // 
            this.btn_Save.Image = global::LightPen3_Lite.Properties.Resources.BTN_Save;
            this.btn_Save.Location = new System.Drawing.Point(3, 357);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(35, 35);
            this.btn_Save.TabIndex = 16;
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_EditorTool
            // 
            this.btn_EditorTool.Image = global::LightPen3_Lite.Properties.Resources.BTN_Setting;
            this.btn_EditorTool.Location = new System.Drawing.Point(3, 497);
            this.btn_EditorTool.Name = "btn_EditorTool";
            this.btn_EditorTool.Size = new System.Drawing.Size(35, 35);
            this.btn_EditorTool.TabIndex = 28;
            this.btn_EditorTool.UseVisualStyleBackColor = true;
            this.btn_EditorTool.Click += new System.EventHandler(this.btn_EditorTool_Click);
            // 
            // btn_PgUp
            // 
            this.btn_PgUp.Image = global::LightPen3_Lite.Properties.Resources.BTN_PageUp;
            this.btn_PgUp.Location = new System.Drawing.Point(3, 427);
            this.btn_PgUp.Name = "btn_PgUp";
            this.btn_PgUp.Size = new System.Drawing.Size(35, 35);
            this.btn_PgUp.TabIndex = 17;
            this.btn_PgUp.UseVisualStyleBackColor = true;
            // 
            // btn_PgDn
            // 
            this.btn_PgDn.Image = global::LightPen3_Lite.Properties.Resources.BTN_PageDown;
            this.btn_PgDn.Location = new System.Drawing.Point(3, 462);
            this.btn_PgDn.Name = "btn_PgDn";
            this.btn_PgDn.Size = new System.Drawing.Size(35, 35);
            this.btn_PgDn.TabIndex = 18;
            this.btn_PgDn.TabStop = false;
            this.btn_PgDn.UseVisualStyleBackColor = true;
            // 
            // btn_WhiteBoard
            // 
            this.btn_WhiteBoard.Image = global::LightPen3_Lite.Properties.Resources.BTN_WB;
            this.btn_WhiteBoard.Location = new System.Drawing.Point(3, 392);
            this.btn_WhiteBoard.Name = "btn_WhiteBoard";
            this.btn_WhiteBoard.Size = new System.Drawing.Size(35, 35);
            this.btn_WhiteBoard.TabIndex = 30;
            this.btn_WhiteBoard.UseVisualStyleBackColor = true;
            // 
            // btn_OSK
            // 
            this.btn_OSK.Image = global::LightPen3_Lite.Properties.Resources.BTN_Keyboard;
            this.btn_OSK.Location = new System.Drawing.Point(3, 532);
            this.btn_OSK.Name = "btn_OSK";
            this.btn_OSK.Size = new System.Drawing.Size(35, 35);
            this.btn_OSK.TabIndex = 21;
            this.btn_OSK.UseVisualStyleBackColor = true;
            // 
            // btn_Exit
            // 
            this.btn_Exit.Image = global::LightPen3_Lite.Properties.Resources.BTN_Exit;
            this.btn_Exit.Location = new System.Drawing.Point(3, 567);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(35, 35);
            this.btn_Exit.TabIndex = 2;
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // btn_drawShape
            // 
            this.btn_drawShape.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_drawShape.Image = global::LightPen3_Lite.Properties.Resources.BTN_Shape;
            this.btn_drawShape.Location = new System.Drawing.Point(3, 183);
            this.btn_drawShape.Name = "btn_drawShape";
            this.btn_drawShape.Size = new System.Drawing.Size(35, 35);
            this.btn_drawShape.TabIndex = 0;
            this.btn_drawShape.UseVisualStyleBackColor = true;
            // 
            // btn_Eraser
            // 
            this.btn_Eraser.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_Eraser.Image = global::LightPen3_Lite.Properties.Resources.BTN_Eraser;
            this.btn_Eraser.Location = new System.Drawing.Point(3, 287);
            this.btn_Eraser.Name = "btn_Eraser";
            this.btn_Eraser.Size = new System.Drawing.Size(35, 35);
            this.btn_Eraser.TabIndex = 14;
            this.btn_Eraser.UseVisualStyleBackColor = true;
            // 
            // btn_BluePen
            // 
            this.btn_BluePen.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_BluePen.Image = global::LightPen3_Lite.Properties.Resources.BTN_B_Pen;
            this.btn_BluePen.Location = new System.Drawing.Point(3, 113);
            this.btn_BluePen.Name = "btn_BluePen";
            this.btn_BluePen.Size = new System.Drawing.Size(35, 35);
            this.btn_BluePen.TabIndex = 4;
            this.btn_BluePen.UseVisualStyleBackColor = true;
            // 
            // btn_MarkerPen
            // 
            this.btn_MarkerPen.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_MarkerPen.Image = global::LightPen3_Lite.Properties.Resources.BTN_Y_Pen;
            this.btn_MarkerPen.Location = new System.Drawing.Point(3, 148);
            this.btn_MarkerPen.Name = "btn_MarkerPen";
            this.btn_MarkerPen.Size = new System.Drawing.Size(35, 35);
            this.btn_MarkerPen.TabIndex = 5;
            this.btn_MarkerPen.UseVisualStyleBackColor = true;
            // 
            // btn_GreenPen
            // 
            this.btn_GreenPen.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_GreenPen.Image = global::LightPen3_Lite.Properties.Resources.BTN_G_Pen;
            this.btn_GreenPen.Location = new System.Drawing.Point(3, 78);
            this.btn_GreenPen.Name = "btn_GreenPen";
            this.btn_GreenPen.Size = new System.Drawing.Size(35, 35);
            this.btn_GreenPen.TabIndex = 3;
            this.btn_GreenPen.UseVisualStyleBackColor = true;
            // 
            // btn_Mouse
            // 
            this.btn_Mouse.Appearance = System.Windows.Forms.Appearance.Button;
            this.btn_Mouse.Image = global::LightPen3_Lite.Properties.Resources.BTN_Mouse;
            this.btn_Mouse.Location = new System.Drawing.Point(3, 8);
            this.btn_Mouse.Name = "btn_Mouse";
            this.btn_Mouse.Size = new System.Drawing.Size(35, 35);
            this.btn_Mouse.TabIndex = 0;
            this.btn_Mouse.UseVisualStyleBackColor = true;
            this.btn_Mouse.CheckedChanged += new System.EventHandler(this.btn_Mouse_CheckedChanged);
            // 
            // Toolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(41, 606);
            this.ControlBox = false;
            this.Controls.Add(this.btn_drawShape);
            this.Controls.Add(this.btn_WhiteBoard);
            this.Controls.Add(this.btn_Clear);
            this.Controls.Add(this.PicColor);
            this.Controls.Add(this.btn_WidthOfPen);
            this.Controls.Add(this.btn_EditorTool);
            this.Controls.Add(this.btn_OSK);
            this.Controls.Add(this.btn_Eraser);
            this.Controls.Add(this.btn_PgDn);
            this.Controls.Add(this.btn_PgUp);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_BluePen);
            this.Controls.Add(this.btn_MarkerPen);
            this.Controls.Add(this.btn_GreenPen);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.btn_Mouse);
            this.Controls.Add(this.btn_RedPen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Toolbar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.contextMenuStrip_Width.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PicColor)).EndInit();
            this.ResumeLayout(false);
        }

        public Toolbar()
        {
            InitializeComponent();
            // Painting is done in one double-buffered pass, so the toolbar does not flicker when
            // its buttons repaint.
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            // screen size
            screenwidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            // Height comes from the working area, which leaves out the taskbar, but width uses the
            // full screen bounds.
            screenheight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;


            twoCanvas.GetOs _os = new twoCanvas.GetOs();  // 取得OS資訊
            // Only the exact string "Vista" from GetOs triggers the layout change.
            if (_os.getOs() == "Vista") { 
                // 是 "Vista" ，主工具列移除綠色小人 btn_OSK !!
                btn_OSK.Hide();
                // Hide leaves Location unchanged, so Exit can still take the keyboard button's
                // slot at (3, 532).
                btn_Exit.SetBounds(btn_OSK.Location.X, btn_OSK.Location.Y, 35, 35);
                // Shrinks the form by one button height, so no empty gap is left below Exit.
                this.Height -= btn_OSK.Height;
            }
        }

        #region Stop Force Focus
        // 不搶焦點實作
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams _CreateParams = base.CreateParams;
                // The no-activate style stops a click on the toolbar from taking focus away from
                // the window being presented.
                _CreateParams.ExStyle |= WS_EX_NOACTIVATE;
                // 0x200 is set in the class style to remove the close command from the window.
                _CreateParams.ClassStyle = _CreateParams.ClassStyle | CP_NOCLOSE_BUTTON;
                return _CreateParams;
            }
        }
        #endregion

        // 粗細 (直條式選單)
        private void btn_WidthOfPen_Click(object sender, EventArgs e)
        {
            // The menu opens beside the button, on the side facing the screen.
            if (IsLeftSide)
                contextMenuStrip_Width.Show(btn_WidthOfPen, new Point(btn_WidthOfPen.Width, 0), ToolStripDropDownDirection.Right);
            else
                contextMenuStrip_Width.Show(btn_WidthOfPen, new Point(0, 0), ToolStripDropDownDirection.Left);
        }

        // Each menu item's text is its pen width.
        private void toolStripMenuItem_width_Click(object sender, EventArgs e)
        {
            // For example, the item "6" sets PenWidth to 6.0. The text must stay a plain number,
            // or the parse throws.
            canvas.PenWidth = float.Parse(((ToolStripMenuItem)sender).Text);
        }

        // Mouse (模式切換)
        private void btn_Mouse_CheckedChanged(object sender, EventArgs e)
        {
            // The canvas is hidden, not cleared, so the drawing is back with the next pen.
            if (btn_Mouse.Checked) canvas.Hide();
        }

        // RedPen (模式切換)
        private void btn_RedPen_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires when the button is checked and when it is unchecked; only the
            // checked case acts.
            if (btn_RedPen.Checked)
            {
                canvas.PenColor = Color.Red;
                canvas.Show();
                // Both windows are TopMost, so the toolbar is raised again after Show to keep it
                // above the canvas.
                this.BringToFront();
            }
        }

        // 離開
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            // Ends the message loop and closes every open form, the canvas included.
            Application.Exit();
        }

        // 儲存
        private void btn_Save_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = "PNG|*.png";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // Saves the whole screen-sized bitmap, blank areas included; if the dialog is
                    // cancelled, nothing is written.
                    canvas.Drawing.Save(dialog.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
        }

        private void btn_EditorTool_Click(object sender, EventArgs e)
        {
            // Each click opens a new, non-modal Setting window.
            new Setting().Show();
        }
    }

}
