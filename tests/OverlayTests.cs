/*
 * Drives the slide-show overlay EDIppt through its poll and its buttons. Poll tests save
 * ActivePPT, start the forms as Program does, wait until the overlay is hidden, then launch an
 * xterm with window class screenClass and check visibility, poll interval and focus. Button tests
 * make a bare EDIppt and use PerformClick. Waiting goes through PumpUntil, because WinForms timers
 * only tick while messages are pumped on the test thread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LightPen3_Lite;
using Xunit;

namespace Tests
{
    // Through EDIppt as Program starts it: its Load hides it and starts the poll.
    public class OverlayTests
    {
        internal static EDIppt StartOverlay()
        {
            Program.Start();
            // Program.Start returns the toolbar, not the overlay, so the overlay is taken from the
            // open forms; Last takes the most recently opened one when earlier tests left others
            // open.
            return Application.OpenForms.OfType<EDIppt>().Last();
        }

        /// <summary>
        /// Pumps messages in 20 ms steps until done holds or the limit passes, then asks done once
        /// more, so a condition met right at the deadline still counts; a 2000 ms limit allows
        /// about 100 steps.
        /// </summary>
        internal static bool PumpUntil(Func<bool> done, int milliseconds)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// Shared frame for poll tests: before runs once the overlay has hidden itself and before
        /// the show window exists, and check runs once it is found; the xterm is killed and the
        /// overlay closed even if an assertion fails.
        /// </summary>
        static void WithShowRunning(bool activePPT, Action<EDIppt> check, Action<EDIppt> before = null)
        {
            // Set before StartOverlay so the overlay's first poll already sees this value.
            LightPen3_Lite.Properties.Settings.Default.ActivePPT = activePPT;
            LightPen3_Lite.Properties.Settings.Default.Save();
            var overlay = StartOverlay();
            // Without this wait Visible is still true from Show, and a later Visible check could
            // pass without any poll having run.
            Assert.True(PumpUntil(() => !overlay.Visible, 2000));
            before?.Invoke(overlay);
            var show = Process.Start("xterm", "-class screenClass");
            try
            {
                // Up to 8 s, since an external process can be slow to map its window.
                Assert.True(PumpUntil(() => Win32Api.FindWindow("screenClass", null) != IntPtr.Zero, 8000));
                check(overlay);
            }
            finally
            {
                show.Kill();
                overlay.Close();
            }
        }

        [Fact]
        public void PollShowsTheOverlayWhileTheShowRuns()
        {
            // Mono reads WindowState back as Normal once the form is mapped, so only Visible is checked.
            WithShowRunning(true, overlay =>
            {
                Assert.True(PumpUntil(() => overlay.Visible, 3000));
                // With the show running and no Setting window open the poll runs every 10000 ms.
                Assert.Equal(10000, overlay.pollingTimer.Interval);
            });
        }

        [Fact]
        public void PollKeepsOneSecondWhileTheSettingWindowIsOpen()
        {
            var setting = new Setting();
            setting.Show();
            WithShowRunning(true, overlay =>
            {
                Assert.True(PumpUntil(() => overlay.Visible, 3000));
                // A window titled Setting keeps the poll at 1000 ms even while the show runs.
                Assert.Equal(1000, overlay.pollingTimer.Interval);
            });
            setting.Close();
        }

        [Fact]
        public void PollForASecondShowShowsTheOverlayOnceAndLeavesTheFocusAlone()
        {
            var setting = new Setting();
            setting.Show();
            WithShowRunning(true, overlay =>
            {
                Assert.True(PumpUntil(() => overlay.Visible, 3000));
                // Hands the foreground to Setting, then pumps 1.5 s so at least one more 1000 ms
                // poll runs; that poll must not pull the focus back.
                Win32Api.SetForegroundWindow(setting.Handle);
                PumpUntil(() => false, 1500);
                // SetFocus answers with the window that had the focus.
                Assert.Equal(setting.Handle, Win32Api.SetFocus(setting.Handle));
            }, overlay =>
            {
                // As a first show leaves it: maximized and hidden.
                overlay.WindowState = FormWindowState.Maximized;
                overlay.Hide();
            });
            setting.Close();
        }

        [Fact]
        public void PollKeepsTheOverlayHiddenWhenActivePPTIsOff()
        {
            // With ActivePPT off the overlay must stay hidden for the full 2.5 s, so PumpUntil is
            // expected to time out and return false.
            WithShowRunning(false, overlay => Assert.False(PumpUntil(() => overlay.Visible, 2500)));
        }

        [Fact]
        public void HideButtonTogglesTheGroupButNotItself()
        {
            var overlay = new EDIppt();
            overlay.Show();
            // Hiding the group must leave the hide button itself visible, or the second click
            // could not bring the group back.
            overlay.btnPPThide.PerformClick();
            Assert.False(overlay.btnPPTexit.Visible);
            Assert.True(overlay.btnPPThide.Visible);
            overlay.btnPPThide.PerformClick();
            Assert.True(overlay.btnPPTexit.Visible);
            overlay.Close();
        }

        [Fact]
        public void ChangeSideMovesThePanel()
        {
            var overlay = new EDIppt();
            overlay.Show();
            overlay.btnPPTchangeSide.PerformClick();
            Assert.Equal(DockStyle.Left, overlay.Panel1.Dock);
            overlay.btnPPTchangeSide.PerformClick();
            Assert.Equal(DockStyle.Right, overlay.Panel1.Dock);
            overlay.Close();
        }

        [Fact]
        public void RightClickButtonPutsTheCursor30PxBeyondThePanel()
        {
            var overlay = new EDIppt();
            overlay.Show();
            int y = overlay.Panel1.Location.Y + overlay.btnPPTmouseRKey.Location.Y;
            overlay.btnPPTmouseRKey.PerformClick();
            // Docked right by default, the cursor lands 30 px left of the panel; after switching
            // sides it lands 30 px right of the panel's right edge.
            Assert.Equal(new Point(overlay.Panel1.Location.X - 30, y), Cursor.Position);
            overlay.btnPPTchangeSide.PerformClick();
            // Applies the new Dock so Panel1.Right is read from its new place.
            overlay.PerformLayout();
            overlay.btnPPTmouseRKey.PerformClick();
            Assert.Equal(new Point(overlay.Panel1.Right + 30, y), Cursor.Position);
            overlay.Close();
        }

        [Fact]
        public void PageButtonInPenModeStartsPentimerWhoseTickStopsIt()
        {
            var overlay = new EDIppt();
            overlay.Show();
            // Pentimer is private, so it is read by reflection.
            var pentimer = (Timer)typeof(EDIppt).GetField("Pentimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(overlay);
            overlay.btnPPTpgdn.PerformClick();
            // In the default mode a page button leaves Pentimer off; only after the pen button
            // does it start.
            Assert.False(pentimer.Enabled);
            overlay.btnPPTpen.PerformClick();
            overlay.btnPPTpgdn.PerformClick();
            Assert.True(pentimer.Enabled);
            // The timer's own tick must stop it within 2 s.
            Assert.True(PumpUntil(() => !pentimer.Enabled, 2000));
            overlay.Close();
        }
    }
}
