/*
 * Tests the drawing toolbar and its canvas as Program.Start builds them, with a fresh set per
 * test, since xunit builds the class once per test and Dispose closes every open form. Strokes are
 * made by invoking Control's protected mouse handlers on the canvas, and results are read by
 * counting exact red pixels in the canvas bitmap. The save test answers the modal save dialog from
 * a timer tick, and the setting test reloads stored settings to prove each change was saved.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LightPen3_Lite;
using Xunit;

namespace Tests
{
    // Through Toolbar and TransparencyCanvas as Program joins them.
    public class ToolbarTests : IDisposable
    {
        readonly Toolbar toolbar;

        public ToolbarTests()
        {
            toolbar = Program.Start();
            toolbar.Show();
        }

        public void Dispose()
        {
            // ToArray copies first, since closing a form removes it from OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
        }

        void Drag(int x1, int x2, int y)
        {
            // One press at x1, then a move every 10 px up to x2 on one row and no release; 100 to
            // 200 gives 11 moves.
            Raise("OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, x1, y, 0));
            for (int x = x1; x <= x2; x += 10) Raise("OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, x, y, 0));
        }

        void Raise(string name, MouseEventArgs e)
        {
            // OnMouseDown and OnMouseMove are protected on Control, so they are reached by
            // reflection.
            typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolbar.canvas, new object[] { e });
        }

        int RedRowsAt(Bitmap drawing, int x)
        {
            // Counts rows in column x whose pixel equals opaque red exactly; any other shade is
            // not counted.
            return Enumerable.Range(0, drawing.Height).Count(y => drawing.GetPixel(x, y).ToArgb() == Color.Red.ToArgb());
        }

        [Fact]
        public void RedPenDragDrawsRedLineOfTheChosenWidth()
        {
            toolbar.toolStripMenuItem_width_10.PerformClick();
            toolbar.btn_RedPen.Checked = true;
            Assert.True(toolbar.canvas.Visible);
            // Checking a pen shows the canvas over the whole primary screen.
            Assert.Equal(Screen.PrimaryScreen.Bounds, toolbar.canvas.Bounds);
            Drag(100, 200, 100);
            // A 10 px pen gives about 10 red rows mid-stroke, and 9 to 11 allows for rounding; x
            // 250 lies past the stroke's end at 200.
            Assert.InRange(RedRowsAt(toolbar.canvas.Drawing, 150), 9, 11);
            Assert.Equal(0, RedRowsAt(toolbar.canvas.Drawing, 250));
        }

        [Fact]
        public void StartPlacesTheToolbarAtTheRightScreenEdge()
        {
            // Start sets Left to screenwidth minus Width on the right side, so Right equals
            // screenwidth.
            Assert.Equal(toolbar.screenwidth, toolbar.Right);
            Assert.False(toolbar.canvas.Visible);
        }

        [Fact]
        public void MouseModeHidesTheCanvasAndKeepsTheDrawing()
        {
            toolbar.btn_RedPen.Checked = true;
            Drag(100, 200, 100);
            toolbar.btn_Mouse.Checked = true;
            Assert.False(toolbar.canvas.Visible);
            // Mouse mode hides the canvas but keeps its bitmap, so the stroke is still there.
            Assert.True(RedRowsAt(toolbar.canvas.Drawing, 150) > 0);
        }

        // Answers the save dialog from inside its modal loop, as a user would: types the file name
        // and presses Save, or presses Cancel.
        void AnswerDialog(string fileName)
        {
            // Must start before the click, because PerformClick blocks inside the dialog's modal
            // loop; that loop pumps messages, so the tick still runs.
            var timer = new Timer { Interval = 500 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                // Until the dialog is open the tick returns and tries again 500 ms later.
                if (dialog == null) return;
                // Stopped first so a later tick cannot answer the dialog twice.
                timer.Stop();
                if (fileName == null)
                {
                    dialog.CancelButton.PerformClick();
                    return;
                }
                // The file-name box is the only editable drop-down combo box in the dialog; Single
                // throws if there is none or more than one.
                Walk(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
        }

        static System.Collections.Generic.IEnumerable<Control> Walk(Control c)
        {
            // Each child comes before all of its descendants, depth first.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Walk(x)));
        }

        [Fact]
        public void SaveWritesThePngAndCancelWritesNothing()
        {
            toolbar.btn_RedPen.Checked = true;
            Drag(100, 200, 100);
            // A new GUID name, so the Exists check cannot see a leftover file.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");

            AnswerDialog(null);
            toolbar.btn_Save.PerformClick();
            Assert.False(File.Exists(path));

            AnswerDialog(path);
            toolbar.btn_Save.PerformClick();
            // Reading the PNG back proves the stroke was written, not just a file created.
            using (var saved = new Bitmap(path)) Assert.True(RedRowsAt(saved, 150) > 0);
            File.Delete(path);
        }

        [Fact]
        public void ExitClosesToolbarCanvasAndOverlay()
        {
            toolbar.btn_RedPen.Checked = true;
            toolbar.btn_Exit.PerformClick();
            // Every form still open, canvas and overlay included, must be hidden.
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Visible);
        }

        [Fact]
        public void SettingCheckBoxSavesActivePPT()
        {
            // Starting true makes the constructor check the box, so unchecking below is a real
            // change that fires the handler.
            LightPen3_Lite.Properties.Settings.Default.ActivePPT = true;
            toolbar.btn_EditorTool.PerformClick();
            var setting = Application.OpenForms.OfType<Setting>().Single();
            Assert.Equal("Setting", setting.Text);
            setting.chk_ActivePPT.Checked = false;
            // Reload rereads the stored values, so this passes only if the handler saved.
            LightPen3_Lite.Properties.Settings.Default.Reload();
            Assert.False(LightPen3_Lite.Properties.Settings.Default.ActivePPT);
            setting.chk_ActivePPT.Checked = true;
            LightPen3_Lite.Properties.Settings.Default.Reload();
            Assert.True(LightPen3_Lite.Properties.Settings.Default.ActivePPT);
        }
    }
}
