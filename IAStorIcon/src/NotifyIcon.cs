using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace IAStorIcon
{
    /// <summary>
    /// The tray icon as this program's classes use it. Mono's Windows Forms NotifyIcon must be
    /// changed on the thread that runs the message loop: changed from another thread, its balloons
    /// never show and a repaint may meet an image already disposed. StorageIcon changes the icon
    /// from the subscription worker and the service's callbacks, so each change made here is
    /// queued to the thread that created the icon, as the shell does on Windows. Only the tooltip
    /// text waits for its change, since a text too long throws ArgumentException to its caller.
    /// </summary>
    public sealed class NotifyIcon : IDisposable
    {
        readonly System.Windows.Forms.NotifyIcon _icon = new System.Windows.Forms.NotifyIcon();
        readonly SynchronizationContext _context = new WindowsFormsSynchronizationContext();

        public string Text
        {
            set { Send(() => _icon.Text = value); }
        }

        public Icon Icon
        {
            set { Post(() => _icon.Icon = value); }
        }

        public bool Visible
        {
            set { Post(() => _icon.Visible = value); }
        }

        public ContextMenuStrip ContextMenuStrip
        {
            set { Post(() => _icon.ContextMenuStrip = value); }
        }

        public event EventHandler BalloonTipClicked
        {
            add { _icon.BalloonTipClicked += value; }
            remove { _icon.BalloonTipClicked -= value; }
        }

        public event EventHandler BalloonTipClosed
        {
            add { _icon.BalloonTipClosed += value; }
            remove { _icon.BalloonTipClosed -= value; }
        }

        public event EventHandler DoubleClick
        {
            add { _icon.DoubleClick += value; }
            remove { _icon.DoubleClick -= value; }
        }

        public void ShowBalloonTip(int timeout, string tipTitle, string tipText, ToolTipIcon tipIcon)
        {
            Post(() => _icon.ShowBalloonTip(timeout, tipTitle, tipText, tipIcon));
        }

        public void Dispose()
        {
            Post(_icon.Dispose);
        }

        private void Send(Action change)
        {
            // Mono wraps what the change throws; its caller gets the exception itself.
            Exception error = null;
            _context.Send(state =>
            {
                try
                {
                    change();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }, null);
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        private void Post(Action change)
        {
            _context.Post(state => change(), null);
        }
    }
}
