/*
 * Builds a form with two labelled list boxes, ePoint and ePoint2; its Load handler does nothing.
 */
using System;
using System.Windows.Forms;

namespace twoCanvas
{
    public partial class FrmPointsCheck : Form
    {
        public FrmPointsCheck()
        {
            InitializeComponent();
        }

        private void FrmPointsCheck_Load(object sender, EventArgs e)
        {

        }
    }
}
