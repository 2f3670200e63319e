/*
 * Radio button shown as a push button whose background turns pink while checked and returns to the
 * system control color otherwise; the constructor sets double-buffered user painting, then
 * subscribes the color handler.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LiteButton
{
    public class LiteButton : RadioButton
    {
        public LiteButton()
        {
            Appearance = Appearance.Button;
            this.SetStyle(ControlStyles.UserPaint |
                          ControlStyles.AllPaintingInWmPaint |
                          ControlStyles.OptimizedDoubleBuffer, true);
            // Applies the style bits just set so they take effect on the existing control.
            this.UpdateStyles();

            CheckedChanged += LiteButton_CheckedChanged;
        }

        private void LiteButton_CheckedChanged(object sender, EventArgs e)
        {
            if (Checked)
            {
                this.BackColor = Color.FromArgb(255, 128, 128);
            }
            else
            {
                // The name lookup resolves to the system Control color, restoring the default
                // look.
                this.BackColor = Color.FromName("Control");
            }
        }

        private void LiteButton_Leave(object sender, EventArgs e)
        {
            this.BackColor = Color.FromName("Control");
        }

        private void LiteButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.BackColor = Color.FromArgb(255, 128, 128);
        }
    }
}
