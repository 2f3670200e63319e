/*
 * Starts the WPF application only when a command-line argument is given, saving the first one as
 * PicMode, and exits if another process with the same name is running.
 */
using System;
using System.Windows;

namespace twoCanvas
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args != null && e.Args.Length > 0)
            {
                this.Properties["PicMode"] = e.Args[0];
            }
            else
            {
                App.Current.Shutdown();
                // Exit(0) ends the process here, so the base startup and the instance check below
                // never run when there are no arguments.
                System.Environment.Exit(0);
            }

            base.OnStartup(e);

            System.Diagnostics.Process[] myProcesses = System.Diagnostics.Process.GetProcessesByName(System.Diagnostics.Process.GetCurrentProcess().ProcessName);
            // The list includes this process itself, so a length of 2 or more means another copy
            // is already running.
            if (myProcesses.Length > 1)
            {
                App.Current.Shutdown();
                System.Environment.Exit(0);
            }
        }
    }
}
