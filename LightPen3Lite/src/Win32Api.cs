using System;
using System.Runtime.InteropServices;

namespace LightPen3_Lite
{
    /// <summary>
    /// user32 calls that the slide-show overlay uses to find, focus and click the show window.
    /// </summary>
    public static class Win32Api
    {
        [DllImport("user32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr SetFocus(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, uint dwExtraInfo);
    }
}
