using System;
using System.Windows.Forms;

namespace LightPen3_Lite
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(Start());
        }

        /// <summary>
        /// Creates the drawing layer, the toolbar at the screen edge above it, and the slide-show
        /// overlay, whose Load hides it and starts its poll. The toolbar is the main window.
        /// </summary>
        internal static Toolbar Start()
        {
            Toolbar toolbar = new Toolbar();
            toolbar.canvas = new TransparencyCanvas();
            toolbar.Left = toolbar.IsLeftSide ? 0 : toolbar.screenwidth - toolbar.Width;
            toolbar.Top = (toolbar.screenheight - toolbar.Height) / 2;
            new EDIppt().Show();
            return toolbar;
        }
    }
}
