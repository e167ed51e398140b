/*
 * Sets the UI culture, starts a StorageIcon and runs a formless message loop. Application exit and
 * session ending both stop that same icon through the shared static field.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using IAStorUtil;

namespace IAStorIcon
{
    /// <summary>
    /// Container for Main entry to start the IAStorIcon
    /// </summary>
    internal class Program
    {
        #region Private Methods

        [STAThread]
        static void Main()
        {
            L10NUtil.SetCulture();

            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(domain_UnhandledException);

            storageIcon = new StorageIcon();

            storageIcon.Start();

            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);

            // With no main form, this loop runs until Application.Exit is called, so the icon can
            // stay in the tray.
            Application.Run();
        }

        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            // Clean up
            storageIcon.Stop();
        }

        public static void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            // Clean up
            storageIcon.Stop();
        }

        static void domain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            _ = e.ExceptionObject as System.Exception;
        }

        #endregion Private Methods

        /// <summary>
        /// Assigned in Main before either exit handler is registered, so those handlers never see
        /// it null.
        /// </summary>
        static StorageIcon storageIcon;
    }
}
