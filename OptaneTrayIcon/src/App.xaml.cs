/*
 * Starts the tray application. On startup it looks up the taskbar icon resource, creates it,
 * attaches a view model to it, and then lets the startup manager decide from the command-line
 * arguments whether to show a popup. On exit it disposes the view model before the icon. Any
 * exception that escapes the UI dispatcher shows an error box, is logged as fatal and shuts the
 * app down with exit code -2.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using OptaneTrayIcon.ViewModels;
using Utils;
using Utils.Exceptions;
using Utils.ErrorCodes;
using Utils.Logging;
using Localization.Languages;

namespace OptaneTrayIcon
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        private H.NotifyIcon.TaskbarIcon _notifyIcon;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            var startupManager = new IconStartupManager();

            _notifyIcon = (H.NotifyIcon.TaskbarIcon) FindResource("notifyIcon");
            _notifyIcon.ForceCreate(false);
            _notifyIcon.DataContext = new NotifyIconViewModel(_notifyIcon);

            startupManager.Start(Environment.GetCommandLineArgs());
        }

        protected override void OnExit(ExitEventArgs e)
        {
            (_notifyIcon?.DataContext as NotifyIconViewModel)?.Dispose();
            _notifyIcon?.Dispose();
            base.OnExit(e);
        }

        public App()
        {
            this.Dispatcher.UnhandledException += OnDispatcherUnhandledException;
        }

        void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            MessageBox.Show(new UIException(UIErrorCode.UiException).NonLocalizableStorageErrorMessage, Localization.Languages.Resources.ERROR,
                MessageBoxButton.OK);
            Log4NetMediator.Logger.Fatal("Unexpected error", e.Exception);
            Shutdown(-2);
            // Marking the exception handled stops WPF from rethrowing it and crashing the process
            // before the requested shutdown completes.
            e.Handled = true;
        }
    }
}
