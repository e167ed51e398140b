/*
 * Launches the UI executable that sits next to this assembly, on a background task so the caller
 * never blocks. A non-blocking monitor lets only one launch attempt run at a time, and calls made
 * during an attempt return immediately. Before launching, it asks SingleInstanceAppManager whether
 * another instance answers a ping, and if one does, it starts nothing. A declined elevation prompt
 * is only logged; other failures are logged and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Localization.Languages;
using Utils;
using Utils.Exceptions;
using Utils.ErrorCodes;
using Utils.Logging;

namespace OptaneTrayIcon
{
    public static class OptaneUIProcessStarter
    {
        private const string OPTANEUI_APP_FILENAME = "OptaneMemoryUI.exe";
        /// <summary>
        /// Win32 error code reported when the user declines the UAC elevation prompt.
        /// </summary>
        private const int ERROR_CODE_OPERATION_CANCELLED = 1223;

        private static readonly string _optaneUIPath;
        private static readonly object _optaneUiProcessStarterLock;

        static OptaneUIProcessStarter()
        {
            _optaneUiProcessStarterLock = new object();
            // If the directory comes back null, the path falls back to the bare file name.
            _optaneUIPath = Path.Combine(Path.GetDirectoryName(AssemblyHelper.Instance.AssemblyLocation) ?? string.Empty, OPTANEUI_APP_FILENAME);
        }

        public static void StartOptaneUI()
        {
            Task.Factory.StartNew(() =>
            {
                // TryEnter without a timeout fails at once while another task holds the lock, so
                // overlapping requests are dropped rather than queued.
                if (!Monitor.TryEnter(_optaneUiProcessStarterLock))
                {
                    return;
                }
                try
                {
                    var manager = new SingleInstanceAppManager();
                    // A running instance that answers the ping is left to handle the request, so
                    // no second process is started.
                    if (manager.TryPingAnotherProcess())
                    {
                        return;
                    }
                    Process.Start(_optaneUIPath);
                }
                catch (Win32Exception ex) when (ex.NativeErrorCode == ERROR_CODE_OPERATION_CANCELLED)
                {
                    Log4NetMediator.Logger.Info("User clicked no in UAC");
                }
                catch (Exception ex)
                {
                    Log4NetMediator.Logger.Error("Failed to start OptaneMemoryUI process.", ex);
                    MessageBox.Show(new UIException(UIErrorCode.OptaneUINotRespoding).Error.ToString(), Resources.ERROR,
                        MessageBoxButton.OK);
                }
                finally
                {
                    Monitor.Exit(_optaneUiProcessStarterLock);
                }
            });
        }
    }
}
