/*
 * A borderless, topmost form covers the primary screen and records left-button drags as pen
 * strokes in an off-screen bitmap. MouseDown sets the start point, each MouseMove adds one line
 * segment to the bitmap and requests a repaint, and Paint copies the whole bitmap onto the form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace LightPen3_Lite
{
    public class TransparencyCanvas : System.Windows.Forms.Form
    {
        // 2012-04-08 08:06 讀取WinUser.h檔取得值
        /* Extended Window Styles */
        public const int WS_EX_LAYERED = 0x00080000;        // 一定要用 layered 分層才能用 Alpha 透明
        public const int WS_EX_TRANSPARENT = 0x00000020;
        public const int WS_EX_TOOLWINDOW = 0x00000080;
        public const int WS_EX_NOACTIVATE = 0x08000000;

        private System.ComponentModel.IContainer components = null;

        public Color PenColor = Color.Red;
        public float PenWidth = 2;
        // The strokes drawn so far, kept through repaints and while the canvas is hidden.
        public Bitmap Drawing;
        private Point lastPoint;

        public TransparencyCanvas()
        {
            InitializeComponent();

            // 取得螢幕可用 bounds 大小
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = Screen.PrimaryScreen.Bounds.Location;
            // The form was just resized to the screen bounds, so the bitmap matches it; strokes
            // outside those bounds are clipped.
            Drawing = new Bitmap(this.Width, this.Height);
        }

        private void TransparencyCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // Without this, the first segment of a new stroke would start where the previous
            // stroke ended.
            lastPoint = e.Location;
        }

        // A drag with the left button draws a line from the last point in the pen's colour and width.
        private void TransparencyCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Plain hovering neither draws nor moves lastPoint.
            if (e.Button != MouseButtons.Left) return;
            using (Graphics g = Graphics.FromImage(Drawing))
            using (Pen pen = new Pen(PenColor, PenWidth))
            {
                // Round caps let short consecutive segments join without visible gaps at corners.
                pen.StartCap = pen.EndCap = LineCap.Round;
                g.DrawLine(pen, lastPoint, e.Location);
            }
            lastPoint = e.Location;
            // Invalidating forces Paint to redraw the full bitmap, and DoubleBuffered keeps that
            // from flickering.
            Invalidate();
        }

        private void TransparencyCanvas_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.DrawImage(Drawing, 0, 0);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams _CreateParams = base.CreateParams;
                // Adds the tool-window style to the base styles, which keeps the overlay out of
                // the Alt+Tab list.
                _CreateParams.ExStyle |= WS_EX_TOOLWINDOW;
                return _CreateParams;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TransparencyCanvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransparencyCanvas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "TransparencyCanvas";
            this.TopMost = true;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TransparencyCanvas_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TransparencyCanvas_MouseMove);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TransparencyCanvas_Paint);
            this.ResumeLayout(false);
        }

    }
}
